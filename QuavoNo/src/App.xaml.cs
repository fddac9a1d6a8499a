/*
 * Boots the Xamarin.Forms app. The static constructor points the LiteDB repository base at the app
 * data directory before any App instance exists. The instance constructor then loads the XAML,
 * applies the saved theme, initializes the Sharpnado libraries and navigates to MainViewModel.
 * OnStart makes sure a device id exists and starts App Center analytics and crash reporting.
 */
using System;
using System.Threading.Tasks;
using QuavoNo.Helpers;
using QuavoNo.Repository.Base.LiteDB;
using QuavoNo.Services.Navigation;
using QuavoNo.ViewModels;
using QuavoNo.ViewModels.Base;
using Shiny;
using Shiny.Notifications;
using Xamarin.Essentials;
using Xamarin.Forms;
using Microsoft.AppCenter;
using Sharpnado.CollectionView;
using Sharpnado.Tabs;
using Xamarin.Forms.Xaml;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace QuavoNo
{
    public partial class App : Xamarin.Forms.Application
    {
        /// <summary>
        /// Process-wide event values shared through static properties; nothing in this file sets
        /// them.
        /// </summary>
        public static string EventId { get; set; }
        public static string TimeZone { get; set; }
        public static bool EventLoginDisabled { get; set; }
        public static bool EventMeetingEnabled { get; set; }
        
        /// <summary>
        /// Runs once per process, before the first App instance is built, so the data folder is set
        /// before navigation can open a repository.
        /// </summary>
        static App()
        {
            BuildDependencies();
        }

        public App()
        {
            InitializeComponent();
            Helper.ChangeTheme(AppSettings.Theme);

            Sharpnado.CollectionView.Initializer.Initialize(true, false);
            Sharpnado.Tabs.Initializer.Initialize(false, false);
            Sharpnado.Shades.Initializer.Initialize(loggerEnable: false);
            
            // The returned task is not awaited, so the constructor finishes before the first page
            // may be shown.
            InitNavigation();

            // On Android, the window resizes when the soft keyboard opens, so inputs are not
            // hidden behind it.
            On<Xamarin.Forms.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);
        }
        
        public static void BuildDependencies()
        {
            // The local database lives in the app's data folder, set before any repository opens it.
            BaseLiteDbRepository.DataFolder = FileSystem.AppDataDirectory;
        }

        private Task InitNavigation()
        {
            var navigationService = Locator.Instance.Resolve<INavigationService>();

            // Every branch, including the default, navigates to MainViewModel.
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    return navigationService.NavigateToAsync<MainViewModel>();
                case Device.iOS:
                    return navigationService.NavigateToAsync<MainViewModel>();
                default:
                    return navigationService.NavigateToAsync<MainViewModel>();
            }
        }

        protected override void OnStart()
        {
            
            // A new GUID is assigned only when the id is null or empty, so an existing id is kept.
            if(string.IsNullOrEmpty(AppSettings.DeviceId))
            {
                AppSettings.DeviceId = Guid.NewGuid().ToString();
            }
            
            AppCenter.Start("ios=YOUR_IOS_APPCENTER_SECRET;" + "android=YOUR_ANDROID_APPCENTER_SECRET;",
            typeof(Analytics), typeof(Crashes));
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
            
        }
    }
}
