/*
 * Validation rule that accepts a value only when its ToString text parses as a DateTime under the
 * current culture; null fails.
 */
using System;


namespace QuavoNo.Validations
{
    public class IsValidDateRule<T> : IValidationRule<T>
    {
        public IsValidDateRule()
        {

            ValidationMessage = "Should be valid date time";
        }
        public string ValidationMessage { get; set; }


        public bool Check(T value)
        {
            if (value == null)
                return false;


            return DateTime.TryParse(value.ToString(), out DateTime result);

        }


    }
}
