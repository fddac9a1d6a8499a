/*
 * Backs the More page with visibility flags for the sign-out, delete-account and rate options. It
 * also holds commands for signing out, deleting the account, rating the app in its store and
 * composing support emails. The constructor computes the flags from Helper.IsLoggedIn and feature
 * switches, and IsUserLoggedIn recomputes the two login-dependent flags later. Sign-out and a
 * successful account deletion both end by logging out and navigating to MainViewModel.
 */
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Managers.Login;
using QuavoNo.Models;
using QuavoNo.Repository;
using QuavoNo.ViewModels.Base;
using QuavoNo.ViewModels.Events;
using Microsoft.AppCenter.Crashes;
using ReactiveUI.Fody.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QuavoNo.ViewModels
{
    public class MoreViewModel : ViewModelBase
    {
        #region Private Properties
        private readonly ILoginManager loginManager;
        #endregion

        public override string PageAnalytics => "More View";

        #region Public Properties
        [Reactive]
        public bool ShowSignOut { get; set; }

        [Reactive]
        public bool ShowRate { get; set; }

        [Reactive]
        public bool ShowDeleteAccount { get; set; }

        #endregion Public Properties
        #region Constructors

        public MoreViewModel(ILoginManager loginManager)
        {
            this.loginManager = loginManager;
            ShowSignOut = Helper.IsLoggedIn;
            // Delete account is offered only to logged-in users, and only while its feature switch
            // is on.
            ShowDeleteAccount = Helper.IsLoggedIn && FlockFeature.FeatureEnabled(eFlockFeature.DeleteAccount);
            // Rating is hidden when the white-label feature is on; unlike the other two flags, it
            // is not refreshed by IsUserLoggedIn.
            ShowRate = !FlockFeature.FeatureEnabled(eFlockFeature.WhiteLabel);
        }
        #endregion Constructors

        #region Commands

        /// <summary>
        /// Each read of these properties builds a new AsyncCommand.
        /// </summary>
        public IAsyncCommand SignOutCommand => new AsyncCommand(SignOut);
        public IAsyncCommand DeleteAccountCommand => new AsyncCommand(DeleteAccount);
        public IAsyncCommand RateCommand => new AsyncCommand(Rate);

        #endregion Commands

        #region Methods

        private async Task SignOut()
        {
            loginManager.LogoutAsync();
            await NavigationService.NavigateToAsync<MainViewModel>();
        }

        private async Task DeleteAccount()
        {
            bool result = await OpenGenericPopupWithConfirmation("Delete Account!", "Are you sure you want to delete your account. This action cannot be undone.", "No", "Yes, I am sure");
            // Continues only when the confirmation popup returns true; any other answer leaves the
            // account untouched.
            if (result)
            {
                var deleteAccountResult = await loginManager.DeleteAccountAsync();
                // Logout and navigation happen only when DeleteAccountAsync reports success; on
                // false the user stays on this page, still logged in.
                if (deleteAccountResult)
                {
                    loginManager.LogoutAsync();
                    await NavigationService.NavigateToAsync<MainViewModel>();
                }
            }
        }

        public void IsUserLoggedIn()
        {
            ShowSignOut = Helper.IsLoggedIn;
            ShowDeleteAccount = Helper.IsLoggedIn && FlockFeature.FeatureEnabled(eFlockFeature.DeleteAccount);
        }

        private async Task SendEmailAsync(string subject, string email)
        {
            try
            {
                // Opens the device mail composer with the subject, an empty body and one
                // recipient. A failure to open it is tracked instead of reaching the command.
                await Email.ComposeAsync(subject, "", email);
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
            }
        }

        public IAsyncCommand HelpCommand => new AsyncCommand(() => SendEmailAsync("Support Required - CYVELIA Events", "events@eventsapp.example"));
        public IAsyncCommand HelloCommand => new AsyncCommand(() => SendEmailAsync("Interested in Gatherly - CYVELIA Events", "hello@eventsapp.example"));
        public IAsyncCommand GetAppLikeThisCommand => new AsyncCommand(() => SendEmailAsync("Interested in Gatherly - CYVELIA Events", "getapp@eventsapp.example"));

        private async Task Rate()
        {
            string url = string.Empty;
            string id = string.Empty;

            // Builds a store review link for each platform. Any other platform leaves url empty,
            // and the method returns without opening anything.
            if (Device.RuntimePlatform == Device.iOS)
            {
                id = "APP_STORE_APP_ID";
                url = $"itms-apps://itunes.apple.com/app/id{id}?action=write-review";
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                id = "PLAY_STORE_PACKAGE_ID";
                url = $"https://play.google.com/store/apps/details?id={id}";
            }

            if (string.IsNullOrWhiteSpace(url))
                return;

            // External launch mode hands the link to the operating system rather than an in-app
            // browser.
            await Browser.OpenAsync(url, BrowserLaunchMode.External);
        }

        #endregion Methods
    }
}
