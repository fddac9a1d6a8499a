/*
 * Fails null values and strings that are empty or whitespace; any other non-null value passes.
 */
namespace QuavoNo.Validations
{
    public class IsNotNullOrEmptyRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; } = "Should not be empty";

        public bool Check(T value) => value is string text ? !string.IsNullOrWhiteSpace(text) : value != null;
    }
}
