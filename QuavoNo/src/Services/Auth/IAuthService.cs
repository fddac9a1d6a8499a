/*
 * Declares storing and retrieving one authentication token as a string.
 */
namespace QuavoNo.Services.Auth
{
    public interface IAuthService
    {
        void SetAuthToken(string authToken);

        string GetAuthToken();
    }
}
