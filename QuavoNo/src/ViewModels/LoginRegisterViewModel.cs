/*
 * Backs one page with three panels: sign-up, log-in and forgot-password. The SignIn, SignUp and
 * ForgetPassword flags select the panel, and the Set methods switch between them. Each form field
 * is a ValidatableObject whose rules are set once in AddValidations. Register, Login and
 * LinkedInLogin set State to loading and call the login manager; they go to the main view on
 * success and show an error popup otherwise. The page opens on the sign-up panel.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Managers.Login;
using QuavoNo.Models.Models.User;
using QuavoNo.Validations;
using QuavoNo.ViewModels.Base;
using ReactiveUI;
using Xamarin.Forms;
using Xamarin.Forms.StateSquid;

namespace QuavoNo.ViewModels
{
    public class LoginRegisterViewModel : ViewModelBase
    {
        private readonly ILoginManager _loginManager;
        /// <summary>
        /// The three panel flags; SetSignIn, SetSignUp and SetForgotPassword each set exactly one
        /// of them to true.
        /// </summary>
        private bool _signIn;
        private bool _signUp;
        private bool _forgetPassword;
        private ValidatableObject<string> _username;
        private ValidatableObject<string> _password;
        private ValidatableObject<string> _passwordLogin;
        private ValidatableObject<string> _lastName;
        private ValidatableObject<string> _firstName;
        private ValidatableObject<string> _email;
        private ValidatableObject<string> _emailForgotPassword;
        /// <summary>
        /// Defaults for the two email error texts; nothing in this class changes them.
        /// </summary>
        private string _emailErrorText = "Email is required";
        private string _emailForgotPasswordErrorText = "Email is required";

        public override string PageAnalytics { get { return "Login Register View"; } }

        /// <summary>
        /// Setters of the validated fields raise the change and then validate the new object at
        /// once.
        /// </summary>
        public ValidatableObject<string> FirstName
        {
            get => _firstName;
            set
            {
                this.RaiseAndSetIfChanged(ref _firstName, value);
                _firstName.Validate();
            }
        }

        public ValidatableObject<string> LastName
        {
            get => _lastName;
            set
            {
                this.RaiseAndSetIfChanged(ref _lastName, value);
                _lastName.Validate();
            }
        }

        public string EmailErrorText
        {
            get => _emailErrorText;
            set
            {
                this.RaiseAndSetIfChanged(ref _emailErrorText, value);
            }
        }

        public string EmailForgotPasswordErrorText
        {
            get => _emailForgotPasswordErrorText;
            set
            {
                this.RaiseAndSetIfChanged(ref _emailForgotPasswordErrorText, value);
            }
        }

        public ValidatableObject<string> Email
        {
            get => _email;
            set
            {
                this.RaiseAndSetIfChanged(ref _email, value);
                _email.Validate();
            }
        }

        public ValidatableObject<string> EmailForgotPassword
        {
            get { return _emailForgotPassword; }
            set
            {
                this.RaiseAndSetIfChanged(ref _emailForgotPassword, value);
                _emailForgotPassword.Validate();
            }
        }

        public ValidatableObject<string> Username
        {
            get => _username;
            set
            {
                this.RaiseAndSetIfChanged(ref _username, value);
                _username.Validate();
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

        public ValidatableObject<string> PasswordLogin
        {
            get => _passwordLogin;
            set
            {
                // Unlike the other field setters, replacing this object does not validate it;
                // Login validates it before use.
                this.RaiseAndSetIfChanged(ref _passwordLogin, value);
            }
        }

        public bool SignIn
        {
            get => _signIn;
            set => this.RaiseAndSetIfChanged(ref _signIn, value);
        }

        public bool ForgetPassword
        {
            get => _forgetPassword;
            set => this.RaiseAndSetIfChanged(ref _forgetPassword, value);
        }

        public bool SignUp
        {
            get => _signUp;
            set => this.RaiseAndSetIfChanged(ref _signUp, value);
        }

        public LoginRegisterViewModel(ILoginManager loginManager)
        {
            _loginManager = loginManager;
            // Sets only the flags and Title, so it can run before the field objects exist.
            SetSignUp();
            _username = new ValidatableObject<string>();
            _password = new ValidatableObject<string>();
            _passwordLogin = new ValidatableObject<string>();
            _lastName = new ValidatableObject<string>();
            _firstName = new ValidatableObject<string>();
            _email = new ValidatableObject<string>();
            _emailForgotPassword = new ValidatableObject<string>();
            // Must follow the object creation above, since it adds rules to each object's
            // Validations list.
            AddValidations();
        }

        /// <summary>
        /// Each command property builds a new command on every read.
        /// </summary>
        public ICommand LoginWithLinkedInCommand => new AsyncCommand(LinkedInLogin);

        public ICommand SignInPageCommand => new Command(SetSignIn);

        public ICommand ForgotPasswordPageCommand => new Command(SetForgotPassword);

        public ICommand SignUpPageCommand => new Command(SetSignUp);

        public ICommand LoginCommand => new AsyncCommand(Login);

        public ICommand RegisterCommand => new AsyncCommand(Register);

        public ICommand ForgotPasswordCommand => new Command(ForgotPassword);

        /// <summary>
        /// Returns early when the forgot-password email is empty or, after trimming, fails
        /// Helper.ValidateEmail; otherwise it only clears IsBusy and sends no request.
        /// </summary>
        public void ForgotPassword()
        {
            if (string.IsNullOrEmpty(EmailForgotPassword.Value))
                return;

            if (!Helper.ValidateEmail(EmailForgotPassword.Value.Trim()))
                return;

            if (!Helper.ValidateEmail(EmailForgotPassword.Value.Trim()))
                return;

            IsBusy = false;
        }

        public async Task Register()
        {
            try
            {

                // Loading is set before validation, so a validation failure also shows it briefly;
                // the else branch and the finally block clear it.
                State = State.Loading;

                // The && chain stops at the first object that fails, so later ones are not
                // validated in this pass; the popup below still joins all four FirstError texts
                // with CRLF breaks.
                if (Email.Validate() && FirstName.Validate() && LastName.Validate() && Password.Validate())
                {
                    // All values but the password are trimmed before sending; the password goes
                    // as typed, as login sends it.
                    var user = new User
                    {
                        Email = Email.Value.Trim(),
                        Password = Password.Value,
                        FirstName = FirstName.Value.Trim(),
                        LastName = LastName.Value.Trim()
                    };

                    if (await _loginManager.RegisterAsync(user))
                    {
                        // On success the user goes straight to the main view; State is cleared by
                        // the finally block.
                        await NavigationService.NavigateToAsync<MainViewModel>();
                    }
                    else
                    {
                        // A false result from RegisterAsync shows a generic failure popup with no
                        // exception attached.
                        await OpenGenericPopupModal(null, "Registration failed", ModalType.Error);
                    }
                }
                else
                {
                    await OpenGenericPopupModal(null, $"{Email.FirstError}\r\n {FirstName.FirstError} \r\n {LastName.FirstError} \r\n {Password.FirstError}", ModalType.Error);
                    State = State.None;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the manager or from navigation shows a generic retry message,
                // with the exception passed along.
                await OpenGenericPopupModal(ex, "An error occurred, please try again", ModalType.Error);
            }
            finally
            {
                State = State.None;
            }

            // Reached after success, failure or a handled exception.
            IsBusy = false;
        }

        /// <summary>
        /// An exception from the login manager shows the error popup, as Login does.
        /// </summary>
        public async Task LinkedInLogin()
        {
            try
            {
                State = State.Loading;

                // A true result from the login manager leads to navigation first and then clears
                // the loading state.
                if (await _loginManager.LinkedInLoginAsync())
                {
                    await NavigationService.NavigateToAsync<MainViewModel>();
                    State = State.None;
                }
                else
                {
                    await OpenGenericPopupModal(null, "LinkedIn Login failed. Please try again", ModalType.Error);
                    State = State.None;
                }
            }
            catch (Exception ex)
            {
                await OpenGenericPopupModal(ex, "", ModalType.Error);
                State = State.None;
            }
        }

        public async Task Login()
        {
            try
            {
                State = State.Loading;

                // Username carries the email rule as well as the not-empty rule, so only an
                // email-shaped username passes; PasswordLogin only has to be non-empty.
                if (Username.Validate() && PasswordLogin.Validate())
                {
                    // The username and password are sent as typed, without trimming.
                    if (await _loginManager.LoginAsync(Username.Value, PasswordLogin.Value))
                    {
                        await NavigationService.NavigateToAsync<MainViewModel>();
                        State = State.None;
                    }
                    else
                    {
                        // On a false result, the popup text does not say which value failed.
                        await OpenGenericPopupModal(null, "Username and password combination is invalid. Please try again", ModalType.Error);
                        State = State.None;
                    }
                }
                else
                {
                    // Both first errors are shown, one per line.
                    await OpenGenericPopupModal(null, Username.FirstError + "\r\n " + PasswordLogin.FirstError, ModalType.Error);
                    State = State.None;
                }
            }
            catch (Exception ex)
            {
                // Exceptions show the error popup with an empty message and the exception, then
                // clear State.
                await OpenGenericPopupModal(ex, "", ModalType.Error);
                State = State.None;
            }
        }

        public void SetSignIn()
        {
            // Clears the other two flags so that only the log-in flag is true.
            SignIn = true;
            SignUp = false;
            ForgetPassword = false;
            Title = "Log in";
        }

        public void SetSignUp()
        {
            SignIn = false;
            SignUp = true;
            ForgetPassword = false;
            Title = "Sign up";
        }

        public void SetForgotPassword()
        {
            SignIn = false;
            SignUp = false;
            ForgetPassword = true;
            Title = "Sign up";
        }

        /// <summary>
        /// Not-empty rules are added first for every field; the three email-address fields then
        /// also get an EmailRule, here with no ValidationMessage set, unlike the not-empty rules.
        /// </summary>
        private void AddValidations()
        {
            _email.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = "Email should not be empty"
            });

            _username.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = "Username should not be empty"
            });

            _firstName.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = "Firstname should not be empty"
            });

            _lastName.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = "Lastname should not be empty"
            });

            _emailForgotPassword.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = "Email should not be empty"
            });

            _password.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = "Password should not be empty"
            });

            _passwordLogin.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = "Password should not be empty"
            });

            _email.Validations.Add(new EmailRule());
            _username.Validations.Add(new EmailRule());
            _emailForgotPassword.Validations.Add(new EmailRule());
        }
    }
}
