/*
 * Runs the last sign-up step, which collects an email and password and registers the user.
 * InitializeAsync must run first. It reads the names from step one's NavigationModel<Register>
 * into the shared _user, and Register later adds the email and password to it. On success it opens
 * the main page. If a callback was passed along, it also runs the callback and removes the sign-up
 * pages. On failure it sets ErrorText.
 */
using System;
using System.Threading.Tasks;
using AsyncAwaitBestPractices.MVVM;
using PRILEZO.Api.Client;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Managers.Login;
using QuavoNo.Models;
using QuavoNo.Models.Models.Register;
using QuavoNo.Models.Models.User;
using QuavoNo.Services.Register;
using QuavoNo.ViewModels.Base;
using QuavoNo.Validations;
using Microsoft.AppCenter.Crashes;
using ReactiveUI;
using Xamarin.Forms;
using Xamarin.Forms.StateSquid;
using StateSquid = Xamarin.Forms.StateSquid;

namespace QuavoNo.ViewModels.SignUp
{
    public class SignupStepTwoViewModel : ViewModelBase
    {
        private string _firstName;
        private ValidatableObject<string> _email;
        private ValidatableObject<string> _password;
        /// <summary>
        /// Filled in two stages, names on initialization and credentials on register, then sent
        /// whole to RegisterAsync.
        /// </summary>
        private User _user;
        private readonly ILoginManager loginManager;

        public override string PageAnalytics => "Sign up step two View";

        /// <summary>
        /// Shown on the page; the same value is also copied into _user.
        /// </summary>
        public string FirstName
        {
            get => _firstName;
            set
            {
                this.RaiseAndSetIfChanged(ref _firstName, value);
            }
        }

        public Func<Task> AfterLogin { get; set; }

        public ValidatableObject<string> Email
        {
            get => _email;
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

        public SignupStepTwoViewModel(IRegisterService registerService, ILoginManager loginManager)
        {
            _email = new ValidatableObject<string>();
            _password = new ValidatableObject<string>();
            _user = new User();
            AddValidations();
            this.loginManager = loginManager;
        }

        private void AddValidations()
        {
            _email.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Email should not be empty" });
            _email.Validations.Add(new EmailRule { ValidationMessage = "Email address is invalid" });
            _password.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Password should not be empty" });
            // Email and password each carry two rules, and a value must pass both to be valid.
            _password.Validations.Add(new StrongPasswordRule<string> { ValidationMessage = "Minimum 8 characters required and at least one letter and one number" });
        }

        public IAsyncCommand RegisterCommand => new AsyncCommand(Register);

        private async Task Register()
        {
            try
            {
                // Both are validated, so each field shows its own message.
                if (Email.Validate() & Password.Validate())
                {
                    // Clears an earlier failure message before the new attempt.
                    ErrorText = "";
                    // The email is trimmed before sending, but the password is sent exactly as
                    // typed.
                    _user.Email = Email.Value.Trim();
                    _user.Password = Password.Value;
                    State = StateSquid.State.Loading;
                    if (await loginManager.RegisterAsync(_user))
                    {
                        if (AfterLogin != null)
                        {
                            // The main page is pushed before the callback runs. All three sign-up
                            // pages are then removed, so back navigation skips the whole flow.
                            await NavigationService.NavigateToAsync<MainViewModel>();
                            await AfterLogin();
                            NavigationService.RemoveCurrentPageFromStackAsync<SignupMainViewModel>(true);
                            NavigationService.RemoveCurrentPageFromStackAsync<SignupStepOneViewModel>(true);
                            NavigationService.RemoveCurrentPageFromStackAsync<SignupStepTwoViewModel>(true);
                        }
                        else
                        {
                            await NavigationService.NavigateToAsync<MainViewModel>();
                        }
                    }
                    else
                    {
                        // Shown only when RegisterAsync returns false; thrown errors are recorded
                        // in the catch block with no message.
                        ErrorText = "Registration failed. Please check that your password meets the mininum requirements. If your email already exists, Please use the sign in option";
                    }
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            finally
            {
                // Runs even when validation fails, so the page never stays in the loading state.
                State = StateSquid.State.None;
            }
        }

        public override Task InitializeAsync(object navigationData)
        {
            // Expects Item to carry both names. The Func replaces AfterLogin only when it is
            // non-null.
            var navData = navigationData as NavigationModel<Register>;
            _user.FirstName = FirstName = navData.Item.FirstName;
            if(navData.Func != null)
            {
                AfterLogin = navData.Func;
            }
            _user.LastName = navData.Item.LastName;
            return base.InitializeAsync(navigationData);
        }
    }
}
