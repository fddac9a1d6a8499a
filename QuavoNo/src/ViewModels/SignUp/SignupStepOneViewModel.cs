/*
 * Runs the first sign-up step, which collects first and last name. Each name must be non-empty. On
 * continue, the names go into a Register model. That model, the "Step 2 of 2" label and the
 * AfterLogin callback are sent inside a NavigationModel to SignupStepTwoViewModel, which reads
 * them in its InitializeAsync.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using AsyncAwaitBestPractices.MVVM;
using PRILEZO.Api.Client;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Models;
using QuavoNo.Models.Models.Register;
using QuavoNo.Services.Register;
using QuavoNo.ViewModels.Base;
using QuavoNo.Validations;
using ReactiveUI;
using Xamarin.Forms.StateSquid;

namespace QuavoNo.ViewModels.SignUp
{
    public class SignupStepOneViewModel : ViewModelBase
    {
        private ValidatableObject<string> _firstName;
        public override string PageAnalytics => "Sign up step one View";
        public Func<Task> AfterLogin { get; set; }
        /// <summary>
        /// Setting a new object validates it at once, but the rules from AddValidations sit only on
        /// the objects made in the constructor.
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

        private ValidatableObject<string> _lastName;
        public ValidatableObject<string> LastName
        {
            get => _lastName;
            set
            {
                this.RaiseAndSetIfChanged(ref _lastName, value);
                _lastName.Validate();
            }
        }

        public SignupStepOneViewModel()
        {
            _firstName = new ValidatableObject<string>();
            _lastName = new ValidatableObject<string>();
            AddValidations();
        }

        /// <summary>
        /// Rules are attached to the backing fields, so they must exist before this is called, as
        /// the constructor ensures.
        /// </summary>
        private void AddValidations()
        {
            _firstName.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "First Name should not be empty" });

            _lastName.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Last Name should not be empty" });
        }

        public ICommand ContinueCommand
        {
            get => new AsyncCommand(async () =>
            {
                // Both are validated so each field shows its own message; & does not stop after
                // the first failure.
                if(FirstName.Validate() & LastName.Validate())
                {
                    // Only the name values are sent; the callback travels as the NavigationModel's
                    // function so step two can run it after registering.
                    await NavigationService.NavigateToAsync<SignupStepTwoViewModel>(new NavigationModel<Register>(
                        new Register
                        {
                            FirstName = FirstName.Value,
                            LastName = LastName.Value
                        }, "Step 2 of 2", AfterLogin));
                }
            });
        }

        public override Task InitializeAsync(object navigationData)
        {
            if (navigationData != null)
            {
                // Data that is not a Func<Task> sets AfterLogin to null.
                AfterLogin = navigationData as Func<Task>;
            }
            return base.InitializeAsync(navigationData);
        }
    }
}
