/*
 * Implements IAuthService by passing the token straight to and from AppSettings.Token, with no
 * checks or caching here.
 */
using QuavoNo.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QuavoNo.Services.Auth
{
    public class AuthService : IAuthService
    {
        public string GetAuthToken()
        {
            return AppSettings.Token;
        }

        public void SetAuthToken(string authToken)
        {
            AppSettings.Token = authToken;
        }
    }
}
