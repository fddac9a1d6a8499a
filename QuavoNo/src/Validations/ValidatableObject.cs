/*
 * Holds a value with a list of rules; Validate checks them against Value and sets IsValid and
 * FirstError. All three properties raise ReactiveUI change notifications. Setting Value does not
 * revalidate; only a call to Validate does.
 */
using System.Collections.Generic;
using System.Linq;
using ReactiveUI;

namespace QuavoNo.Validations
{
    /// <summary>
    /// A bindable value with its rules; Validate runs every rule and keeps the first failure's
    /// message in FirstError.
    /// </summary>
    public class ValidatableObject<T> : ReactiveObject, IValidity
    {
        private T _value;
        /// <summary>
        /// Starts valid, so no error shows until Validate first runs.
        /// </summary>
        private bool _isValid = true;
        private string _firstError;

        public List<IValidationRule<T>> Validations { get; } = new List<IValidationRule<T>>();

        public T Value
        {
            get => _value;
            set => this.RaiseAndSetIfChanged(ref _value, value);
        }

        public bool IsValid
        {
            get => _isValid;
            set => this.RaiseAndSetIfChanged(ref _isValid, value);
        }

        public string FirstError
        {
            get => _firstError;
            private set => this.RaiseAndSetIfChanged(ref _firstError, value);
        }

        public bool Validate()
        {
            // The query is lazy, so checking stops at the first failing rule. Example: with rules
            // [IsNotNullOrEmpty, Email] and Value "", FirstError is "Should not be empty" and the
            // email rule is never checked.
            FirstError = Validations.Where(rule => !rule.Check(Value)).Select(rule => rule.ValidationMessage).FirstOrDefault();
            // With no rules, FirstError is null and the object is valid.
            IsValid = FirstError == null;
            return IsValid;
        }
    }
}
