/*
 * Validation rule that accepts a value whose ToString text parses as a TimeSpan, such as "1:30"
 * for ninety minutes; null fails.
 */
using System;


namespace QuavoNo.Validations
{
    public class IsValidTimeRule<T> : IValidationRule<T>
    {
        public IsValidTimeRule()
        {

            ValidationMessage = "Should be valid time";
        }
        public string ValidationMessage { get; set; }


        public bool Check(T value)
        {
            if (value == null)
                return false;


            return TimeSpan.TryParse(value.ToString(), out TimeSpan result);

        }


    }
}
