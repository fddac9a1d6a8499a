/*
 * Provides a reusable header bar whose two bindable flags show or hide a message label and a share
 * label, and whose tap handler pops the current page off the navigation stack. Setting either flag
 * runs a static callback that copies the new value onto that label's IsVisible.
 */
using QuavoNo.Helpers;
using QuavoNo.Views;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActionBarControl : ContentView
    {
        /// <summary>
        /// Defaults to true. The change callback runs only when the value differs from the current
        /// one, so until a page sets a different value the label keeps the visibility its XAML
        /// gives it.
        /// </summary>
        public static readonly BindableProperty ShowMessageProperty =
           BindableProperty.Create(nameof(ShowMessage), typeof(bool), typeof(ActionBarControl), propertyChanged: OnShowMessagePropertyChanged, defaultValue: true);

        private static void OnShowMessagePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ActionBarControl).messageLabel.IsVisible = (bool) newValue;
        }

        public bool ShowMessage
        {
            get => (bool)GetValue(ShowMessageProperty);
            set => SetValue(ShowMessageProperty, value);
        }


        /// <summary>
        /// Defaults to false, so the share label is hidden unless a page sets this to true.
        /// </summary>
        public static readonly BindableProperty ShowShareProperty =
           BindableProperty.Create(nameof(ShowShare), typeof(bool), typeof(ActionBarControl), propertyChanged: OnShowSharePropertyChanged, defaultValue: false);

        private static void OnShowSharePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as ActionBarControl).shareLabel.IsVisible = (bool)newValue;
        }

        public bool ShowShare
        {
            get => (bool)GetValue(ShowShareProperty);
            set => SetValue(ShowShareProperty, value);
        }

        public ActionBarControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Tapping goes back one page through the navigation that hosts this control.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }
    }
}
