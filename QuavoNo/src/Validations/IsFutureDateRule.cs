/*
 * Passes only when the value's ToString text parses as a date on or after today's local date. Null
 * or unparseable input fails, and the time of day is ignored.
 */
using System;

namespace QuavoNo.Validations
{
    public class IsFutureDateRule<T> : IValidationRule<T>
    {
        public IsFutureDateRule()
        {
            ValidationMessage = "Should be a date time in the future";
        }

        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            if (value == null)
                return false;

            var text = value.ToString();

            if (DateTime.TryParse(text, out var date))
            {
                return date.Date >= DateTime.Now.Date;
            }

            return false;
        }
    }
}
