/*
 * Shows a popup whose title, body and button text come from a PopupViewModel built in the
 * constructor and set as the binding context; the appearing and disappearing overrides only call
 * the base page.
 */
using QuavoNo.ViewModels;
using Rg.Plugins.Popup.Pages;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.PopUp
{
    public partial class PopupWithBaseButtonView : PopupPage
    {
        /// <summary>
        /// Built once per page instance; it holds the three texts the XAML binds to.
        /// </summary>
        readonly PopupViewModel _alertPopupViewModel;

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        public PopupWithBaseButtonView(string title, string body, string button)
        {
            InitializeComponent();
            _alertPopupViewModel = new PopupViewModel(title, body, button);
            this.BindingContext = _alertPopupViewModel;
        }
        
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
