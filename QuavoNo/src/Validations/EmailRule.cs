/*
 * Validation rule that passes a string only when Helper.ValidateEmail accepts it.
 */
using QuavoNo.Helpers;

namespace QuavoNo.Validations
{
    public class EmailRule : IValidationRule<string>
    {
        public string ValidationMessage { get; set; } = "Email address is invalid";

        public bool Check(string value) => Helper.ValidateEmail(value);
    }
}
