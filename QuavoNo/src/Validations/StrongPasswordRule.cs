/*
 * Validation rule that tests a password string against a regular expression.
 */
using System.Text.RegularExpressions;

namespace QuavoNo.Validations
{
    public class StrongPasswordRule<T> : IValidationRule<T>
    {
        public StrongPasswordRule()
        {

            ValidationMessage = "Password does not meet the minimum requirement of at least 6 characters";
        }
        public string ValidationMessage { get; set; }
                                         

        public bool Check(T value)
        {
            if (value == null)
                return false;
            
            
            string password = value as string;
            // A match needs eight or more characters, including at least one digit and one ASCII
            // letter anywhere; "abc12345" passes, "abcdefgh" fails.
            return new Regex("^(?=.*[0-9])(?=.*[a-zA-Z]).{8,}$").IsMatch(password);

        }

       
    }
}
