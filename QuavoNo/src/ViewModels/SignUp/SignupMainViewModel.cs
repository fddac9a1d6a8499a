/*
 * Drives the sign-up landing page. It offers three routes: continue to step one once Confirmation
 * is true, go to sign-in, or log in with LinkedIn. The AfterLogin callback comes from the
 * navigation data and is passed on to the next page. After a LinkedIn login it runs in place of
 * opening the main page.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using AsyncAwaitBestPractices.MVVM;
using PRILEZO.Api.Client;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Managers.Login;
using QuavoNo.Services.Camera;
using QuavoNo.Services.Register;
using QuavoNo.ViewModels.Base;
using Microsoft.AppCenter.Crashes;
using ReactiveUI.Fody.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.StateSquid;
using StateSquid = Xamarin.Forms.StateSquid;

namespace QuavoNo.ViewModels.SignUp
{
    public class SignupMainViewModel : ViewModelBase
    {
        private readonly ILoginManager loginManager;

        [Reactive] public bool Confirmation { get; set; }

        public override string PageAnalytics => "Sign up Main View";

        public SignupMainViewModel(ILoginManager loginManager)
        {
            this.loginManager = loginManager;
        }

        public Func<Task> AfterLogin { get; set; }

        public ICommand GotoStepOneViewCommand
        {
            get => new AsyncCommand(async () =>
            {
                // Without Confirmation set, only an error popup is shown and no navigation
                // happens.
                if (Confirmation)
                {
                    await NavigationService.NavigateToAsync<SignupStepOneViewModel>(AfterLogin);
                }
                else
                {
                    await OpenGenericPopupModal(null, "Please accept the terms and condition to continue", ModalType.Error, "Hello", false);
                }
            });
        }

        public ICommand GotoSignInPageCommand
        {
            get => new AsyncCommand(() => NavigationService.NavigateToAsync<SignInViewModel>(AfterLogin));
        }

        public IAsyncCommand LoginWithLinkedInCommand => new AsyncCommand(LinkedInLogin);

        public async Task LinkedInLogin()
        {
            // The loading state is shown for the whole login and returns to None on success and on
            // failure.
            State = StateSquid.State.Loading;
            if (await loginManager.LinkedInLoginAsync())
            {
                // With a callback, the callback runs first and this page is then removed. Without
                // one, MainViewModel is opened.
                if (AfterLogin != null)
                {
                    await AfterLogin();
                    NavigationService.RemoveCurrentPageFromStackAsync<SignupMainViewModel>(true);
                }
                else
                {
                    await NavigationService.NavigateToAsync<MainViewModel>();
                }

                State = StateSquid.State.None;
            }
            else
            {
                await OpenGenericPopupModal(null, "LinkedIn Login failed. Please try again", ModalType.Error, "", false);
                State = StateSquid.State.None;
            }
        }


        public override Task InitializeAsync(object navigationData)
        {
            if (navigationData != null)
            {
                // Navigation data of another type sets AfterLogin to null; null data keeps the
                // current value.
                AfterLogin = navigationData as Func<Task>;
            }

            return base.InitializeAsync(navigationData);
        }
    }
}
