/*
 * Shows the stored theme in a picker and applies the user's new choice through Helper.ChangeTheme.
 */
using System;
using QuavoNo.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsView : ContentPage
    {
        public SettingsView()
        {
            InitializeComponent();
        }

        void ThemePicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any item other than "Light", in any casing, picks the dark theme.
            if (themePicker.SelectedItem.ToString().Equals("Light", StringComparison.CurrentCultureIgnoreCase))
            {
                Helper.ChangeTheme("light");
            }
            else
            {
                Helper.ChangeTheme("dark");
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (AppSettings.Theme.Equals("light"))
            {
                // Index 1 means light, and 0 covers any other stored value.
                themePicker.SelectedIndex = 1;
            }
            else
            {
                themePicker.SelectedIndex = 0;
            }

            // Subscribing only after setting the index keeps that preset from calling ChangeTheme.
            themePicker.SelectedIndexChanged += ThemePicker_SelectedIndexChanged;
        }

        protected override void OnDisappearing()
        {
            // Pairs with OnAppearing so repeat visits never stack handlers.
            themePicker.SelectedIndexChanged -= ThemePicker_SelectedIndexChanged;
        }
    }
}
