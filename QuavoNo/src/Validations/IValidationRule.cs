/*
 * A generic rule that checks a value and carries its message.
 */
namespace QuavoNo.Validations
{
    public interface IValidationRule<T>
    {
        string ValidationMessage { get; set; }

        bool Check(T value);
    }
}
