/*
 * Hosts a tabbed page whose binding context drives it. On appearing, the page notifies the context
 * if it implements IHandleViewAppearing. When the selected tab changes, the page asks the matching
 * child view model of MainViewModel to check login state.
 */
using QuavoNo.ViewModels;
using QuavoNo.ViewModels.Base;
using QuavoNo.Views.More;
using Sharpnado.Tabs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Events
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainView : ContentPage
    {
        public MainView()
        {
            InitializeComponent();
            // Starts on the first tab, which runs no login check.
            TabHost.SelectedIndex = 0;
        }

        protected override void OnAppearing()
        {
            (BindingContext as IHandleViewAppearing)?.OnViewAppearingAsync(this);
        }

        void TabHost_SelectedTabIndexChanged(object sender, SelectedPositionChangedEventArgs e)
        {
            // Any other context gives null, so the calls below are skipped.
            var vm = BindingContext as MainViewModel;
            var selected = e.SelectedPosition;
            if (selected is int)
            {
                switch (selected)
                {
                    // Selecting tab 2, for example, checks ProfileViewModel; tab 0 and any
                    // unlisted index do nothing.
                    case 1:
                        vm?.UserEventsViewModel.IsUserLoggedIn();
                        break;
                    case 2:
                        vm?.ProfileViewModel.IsUserLoggedIn();
                        break;
                    case 3:
                        vm?.MoreViewModel.IsUserLoggedIn();
                        break;
                    default: break;
                }
            }
        }
    }
}
