/*
 * Drives the sign-in page: email and password login that depends on Confirmation, plus LinkedIn,
 * Apple and Google sign-in through the injected login manager. Each route sets State to Loading
 * and awaits the manager's boolean result. On success it hands off to DecideFlow, which either
 * runs the AfterLogin callback received as navigation data and drops this page, or opens the main
 * view. AfterLogin is also passed to the sign-up flow, so a continuation given here survives a
 * detour through registration. A failed social login shows an error popup, and every path shown
 * sets State back to None.
 */
using System;
using System.Threading.Tasks;
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Enums;
using QuavoNo.Interfaces;
using QuavoNo.Managers.Login;
using QuavoNo.Validations;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using StateSquid = Xamarin.Forms.StateSquid;

namespace QuavoNo.ViewModels
{
    public class SignInViewModel : Base.ViewModelBase
    {
        readonly ILoginManager _loginManager;
        
        /// <summary>
        /// Both backing fields are created and given their rules in the constructor, before any
        /// binding reads Email or Password.
        /// </summary>
        private ValidatableObject<string> _email;
        private ValidatableObject<string> _password;
        
        [Reactive]
        public bool ShowAppleSignIn { get; set; }

        [Reactive]
        public bool Confirmation { get; set; }

        public override string PageAnalytics => "Sign in View";

        public Func<Task> AfterLogin { get; set; }

        public ValidatableObject<string> Email
        {
            get => _email;
            // Validation runs on the object just assigned, so a replaced field shows its errors at
            // once.
            set
            {
                this.RaiseAndSetIfChanged(ref _email, value);
                _email.Validate();
            }
        }
        
        public ValidatableObject<string> Password
        {
            get => _password;
            set
            {
                this.RaiseAndSetIfChanged(ref _password, value);
                _password.Validate();
            }
        }

        public SignInViewModel(ILoginManager loginManager)
        {
            _loginManager = loginManager;
            AfterLogin = null;
            _email = new ValidatableObject<string>();
            _password = new ValidatableObject<string>();
            AddValidations();
        }
        public override Task InitializeAsync(object navigationData)
        {
            this.ShowAppleSignIn = IsAppleSignInAvailable;
            // Only a Func<Task> becomes the continuation; other non-null data makes AfterLogin
            // null, and null data leaves the current value in place.
            if (navigationData != null)
            {
                AfterLogin = navigationData as Func<Task>;
            }
            return Task.FromResult(0);
        }

        /// <summary>
        /// An unregistered service counts as unavailable, so the Apple button is hidden rather than
        /// failing.
        /// </summary>
        private bool IsAppleSignInAvailable => DependencyService.Get<IAppleSignInService>()?.IsAvailable ?? false;

        public IAsyncCommand LoginWithLinkedInCommand =>
            new AsyncCommand(LinkedInLogin);
        
        public IAsyncCommand LoginWithAppleCommand =>
            new AsyncCommand(AppleLogin);
        
        public IAsyncCommand LoginWithGoogleCommand =>
            new AsyncCommand(GoogleLogin);

        
        public IAsyncCommand LoginCommand =>
            new AsyncCommand(Login);

        
        public IAsyncCommand GotoForgotPasswordCommand =>
            new AsyncCommand(GotoForgotPassword);

        public IAsyncCommand GotoSignupViewCommand => new AsyncCommand(GotoSignupView);

        private async Task GotoSignupView()
        {
            // Passes the pending continuation on, so finishing sign-up can run the same follow-up
            // action.
            await NavigationService.NavigateToAsync<SignUp.SignupMainViewModel>(AfterLogin);
           
        }

        /// <summary>
        /// Both fields only require a non-empty value; no email format check is added here.
        /// </summary>
        void AddValidations()
        {
            _email.Validations.Add(new Validations.IsNotNullOrEmptyRule<string> { ValidationMessage = "Email should not be empty" });
            _password.Validations.Add(new Validations.IsNotNullOrEmptyRule<string> { ValidationMessage = "Password should not be empty" });
        }
        
        public async Task LinkedInLogin()
        {
            // The LinkedIn, Apple and Google handlers share one pattern: State stays Loading until
            // DecideFlow's callback or navigation completes, then it is reset whichever way the
            // result went.
            State = StateSquid.State.Loading;
            var result = await _loginManager.LinkedInLoginAsync();
            
            if (result)
            {
                await DecideFlow();
                State = StateSquid.State.None;
            }
            else
            {
                await OpenGenericPopupModal(null, "LinkedIn Login failed. Please try again", ModalType.Error);
                State = StateSquid.State.None;
            }
        }

        private async Task AppleLogin()
        {
            State = StateSquid.State.Loading;
            var result = await _loginManager.AppleLoginAsync();
            
            if (result)
            {
                await DecideFlow();
                State = StateSquid.State.None;
            }
            else
            {
                await OpenGenericPopupModal(null, "Apple Login failed. Please try again", ModalType.Error);
                State = StateSquid.State.None;
            }
        }
        
        private async Task GoogleLogin()
        {
            State = StateSquid.State.Loading;
            var result = await _loginManager.GoogleLoginAsync();
            
            if (result)
            {
                await DecideFlow();
                State = StateSquid.State.None;
            }
            else
            {
                await OpenGenericPopupModal(null, "Google Login failed. Please try again", ModalType.Error);
                State = StateSquid.State.None;
            }
        }

        private async Task GotoForgotPassword()
        {
            await NavigationService.NavigateToAsync<ForgotPasswordViewModel>();
        }

        /// <summary>
        /// With a continuation, the callback runs first and the sign-in page is then removed from
        /// the navigation stack; without one, the main view is opened.
        /// </summary>
        private async Task DecideFlow()
        {
            if (AfterLogin != null)
            {
                await AfterLogin();
                NavigationService.RemoveCurrentPageFromStackAsync<SignInViewModel>(true);
            }
            else
            {
                await NavigationService.NavigateToAsync<MainViewModel>();
            }
        }
        
        public async Task Login()
        {
            try
            {
                // When Confirmation is false, nothing is validated or sent and only the terms
                // popup appears.
                if (Confirmation)
                {
                    IsBusy = false;
                    ShowError = false;

                    State = StateSquid.State.Loading;

                    // && short-circuits: if the email rule fails, the password rule is not re-run,
                    // so only the email error refreshes in that call.
                    if (Email.Validate() && Password.Validate())
                    {
                        var result = await _loginManager.LoginAsync(Email.Value, Password.Value);
                        if (result)
                        {
                            await DecideFlow();
                            State = StateSquid.State.None;
                            return;
                        }
                        // Credentials that pass validation but are rejected keep the user on the
                        // page with ShowError set, not a popup.
                        ShowError = true;
                        State = StateSquid.State.None;
                        return;
                    }

                    // Failed validation ends without a popup; the field errors set by Validate are
                    // the only feedback.
                    IsBusy = false;
                    State = StateSquid.State.None;
                    return;
                }
                await OpenGenericPopupModal(null, "Please accept the terms and condition to continue", ModalType.Error, "Hello" );
            }
            catch (Exception ex)
            {
                // Errors are reported to AppCenter and shown in the error popup; State is reset so
                // the spinner does not stay on.
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                State = StateSquid.State.None;
                await OpenGenericPopupModal(ex, "", ModalType.Error);
            }
        }
    }
}
