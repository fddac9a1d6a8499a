/*
 * Collects an email address, checks it against a not-empty rule and an email rule, and asks the
 * login manager to send password reset instructions. On success it opens a confirmation popup
 * whose message names the address. State shows loading only while the request runs.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Managers.Login;
using QuavoNo.Validations;
using QuavoNo.ViewModels.Base;
using Microsoft.AppCenter.Crashes;
using ReactiveUI;
using Xamarin.Forms.StateSquid;

namespace QuavoNo.ViewModels
{
    public class ForgotPasswordViewModel : ViewModelBase
    {
        private ValidatableObject<string> _email;
        private readonly ILoginManager loginManager;

        public override string PageAnalytics { get { return "Forgot Password View"; } }

        public ValidatableObject<string> Email
        {
            get => _email;
            set
            {
                this.RaiseAndSetIfChanged(ref _email, value);
                // Replacing the object validates it at once; the constructor sets the field
                // directly, so nothing is validated before first use.
                _email.Validate();
            }
        }

        public ForgotPasswordViewModel(ILoginManager loginManager)
        {
            _email = new ValidatableObject<string>();
            AddValidations();

            this.loginManager = loginManager;
        }

        private async Task ForgotPassword()
        {
            try
            {
                // Invalid input returns without a request or a message.
                if (Email.Validate())
                {
                    State = State.Loading;

                    var response = await loginManager.ForgotPasswordAsync(Email.Value);
                    if (response)
                    {
                        State = State.None;
                        await NavigationService.NavigateToPopupAsync<ForgotPasswordConfirmationViewModel>(
                            "We sent instructions to pick a new password to " + Email.Value);
                    }
                    else
                    {
                        // A false response clears the loading state without showing a message.
                        State = State.None;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors go to App Center crash reporting; the finally block still clears State.
                Crashes.TrackError(ex);
            }
            finally
            {
                State = State.None;
            }
        }

        /// <summary>
        /// Each read builds a new AsyncCommand.
        /// </summary>
        public ICommand ForgotPasswordCommand => new AsyncCommand(ForgotPassword);

        private void AddValidations()
        {
            _email.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = "Email should not be empty"
            });

            _email.Validations.Add(new EmailRule
            {
                ValidationMessage = "Please enter a valid email address"
            });
        }
    }
}
