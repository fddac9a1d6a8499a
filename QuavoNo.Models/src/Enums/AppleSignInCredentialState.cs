/*
 * Four sign-in credential states with implicit values 0 to 3, starting with Authorized.
 */
namespace QuavoNo.Models.Enums
{
    public enum AppleSignInCredentialState
    {
        Authorized,
        Revoked,
        NotFound,
        Unknown
    }
}
