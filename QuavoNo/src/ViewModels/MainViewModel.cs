/*
 * Hosts four child view models passed in through the constructor and starts each one's
 * initialization without waiting when the main view initializes. It also clears the stored sign-in
 * token once more than 30 days have passed since the last sign-in. Whenever the view appears, it
 * resets the app's primary and secondary color resources and the status bar color.
 */
using System;
using System.Threading.Tasks;
using QuavoNo.Interfaces;
using QuavoNo.Managers.Login;
using QuavoNo.ViewModels.Base;
using ReactiveUI;
using Sharpnado.Tasks;
using Xamarin.Forms;

namespace QuavoNo.ViewModels
{
    public class MainViewModel : ViewModelBase, IHandleViewAppearing
    {
        private EventsViewModel _eventsViewModel;
        private UserEventsViewModel _userEventsViewModel;
        private ProfileViewModel _profileViewModel;
        private MoreViewModel _moreViewModel;
        private readonly ILoginManager loginManager;

        public override string PageAnalytics
        {
            get { return "Main View"; }
        }

        public MainViewModel(EventsViewModel eventsViewModel,
            UserEventsViewModel userEventsViewModel,
            ProfileViewModel profileViewModel,
            MoreViewModel moreViewModel, ILoginManager loginManager)
        {
            _eventsViewModel = eventsViewModel;
            _userEventsViewModel = userEventsViewModel;
            _profileViewModel = profileViewModel;
            _moreViewModel = moreViewModel;
            this.loginManager = loginManager;
        }

        public EventsViewModel EventsViewModel
        {
            get => _eventsViewModel;
            set => this.RaiseAndSetIfChanged(ref _eventsViewModel, value);
        }

        public ProfileViewModel ProfileViewModel
        {
            get => _profileViewModel;
            set => this.RaiseAndSetIfChanged(ref _profileViewModel, value);
        }

        public UserEventsViewModel UserEventsViewModel
        {
            get => _userEventsViewModel;
            set => this.RaiseAndSetIfChanged(ref _userEventsViewModel, value);
        }

        public MoreViewModel MoreViewModel
        {
            get => _moreViewModel;
            set => this.RaiseAndSetIfChanged(ref _moreViewModel, value);
        }

        public override async Task InitializeAsync(object navigationData)
        {
            // Uses local time. Example: a last sign-in at noon on the 1st expires after noon on
            // the 31st; the token is emptied and the stored time is reset to 1 January 1970.
            if (DateTime.Now > AppSettings.LastTimeSignIn.AddDays(30))
            {
                AppSettings.LastTimeSignIn = new DateTime(1970, 1, 1);
                AppSettings.Token = string.Empty;
            }

            // Each child's InitializeAsync is handed to TaskMonitor and not awaited, so this
            // method returns without waiting for them; ?. skips a child that is null.
            TaskMonitor.Create(() => _eventsViewModel?.InitializeAsync(""));
            TaskMonitor.Create(() => _userEventsViewModel?.InitializeAsync(""));
            TaskMonitor.Create(() => _profileViewModel?.InitializeAsync(""));
            TaskMonitor.Create(() => _moreViewModel?.InitializeAsync(""));
        }

        public Task OnViewAppearingAsync(VisualElement view)
        {
            // Failures here are swallowed, and the method still returns a completed task.
            try
            {


                // Overwrites app-wide resources, so elements that use them as dynamic resources
                // change color each time this view appears.
                Xamarin.Forms.Application.Current.Resources["PrimaryColor"] = Color.FromHex("#EC2029");
                Xamarin.Forms.Application.Current.Resources["SecondaryColor"] = Color.FromHex("#000000");

                // The status bar gets the same color as PrimaryColor through the platform service.
                DependencyService.Get<IStatusBarStyleManager>().SetColoredStatusBar("#EC2029");
            }
            catch (Exception ex)
            {
                // ignored
            }

            return Task.CompletedTask;
        }
    }
}
