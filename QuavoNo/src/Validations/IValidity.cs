/*
 * Exposes a settable flag telling whether something is currently valid.
 */
namespace QuavoNo.Validations
{
    public interface IValidity
    {
        bool IsValid { get; set; }
    }
}
