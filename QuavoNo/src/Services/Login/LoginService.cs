/*
 * Handles sign-in and account calls against the auth API. Social logins go through the private
 * OnAuthenticate helper, which picks native Apple sign-in on iOS 13 or later and a browser-based
 * web authenticator otherwise, and returns null after logging any failure. The Apple, Google and
 * LinkedIn methods then map that result, or its absence, to their own return values. Password
 * login, password reset, registration and account deletion build URLs from Helper.AuthBaseUrl and
 * send them through the inherited HttpService.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Models.Models.Apple;
using QuavoNo.Models.Models.Auth;
using QuavoNo.Models.Models.User;
using QuavoNo.Services.Base;
using QuavoNo.Services.Http;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;

namespace QuavoNo.Services.Login
{
    /// <summary>
    /// Service to communicate with Auth api for all operations which require user token
    /// </summary>
    public class LoginService : BaseService, ILoginService
    {
        public LoginService(IHttpService httpService) : base(httpService)
        {
        }

        /// <summary>
        /// handle mobile social logins
        /// </summary>
        /// <param name="scheme">social login type</param>
        /// <returns></returns>
        private async Task<WebAuthenticatorResult> OnAuthenticate(string scheme)
        {
            // Stays null if authentication throws, and the public login methods treat that as a
            // failed sign-in.
            WebAuthenticatorResult result = null;

            try
            {
                // Native Apple sign-in is used only when the scheme is exactly "Apple" (a
                // case-sensitive match) on iOS 13 or newer. Apple on Android or older iOS falls
                // through to the web flow, as do Google and LinkedIn.
                if (scheme.Equals("Apple")
                    && DeviceInfo.Platform == DevicePlatform.iOS
                    && DeviceInfo.Version.Major >= 13)
                {
                    result = await AppleSignInAuthenticator.AuthenticateAsync(
                        new AppleSignInAuthenticator.Options()
                        {
                            IncludeEmailScope = true,
                            IncludeFullNameScope = true
                        });
                }
                else
                {
                    // The scheme is appended to the endpoint path, so each provider gets its own
                    // path. The callback URI scheme must be one the app is registered to handle,
                    // or the result never returns to the app.
                    var authUrl = new Uri("https://social-auth.example/mobile-auth/" + scheme);
                    var callbackUrl = new Uri("flocksocial://");
                    result = await WebAuthenticator.AuthenticateAsync(authUrl, callbackUrl);
                }
            }
            catch (Exception ex)
            {
                // Every exception, including the cancellation thrown when the user dismisses the
                // browser, is reported to App Center and swallowed.
                Crashes.TrackError(ex);
            }

            return result;
        }

        /// <summary>
        /// function to handle mobile apple login
        /// </summary>
        /// <returns></returns>
        public async Task<AppleAccount> AppleLogin()
        {
            var result = await OnAuthenticate("Apple");
            if (result != null)
            {
                // TryGetValue leaves a missing key's value null instead of throwing, so absent
                // properties produce null fields. The identity token comes from IdToken.
                result.Properties.TryGetValue("Email", out string email);
                result.Properties.TryGetValue("Name", out string name);
                result.Properties.TryGetValue("Id", out string userId);
                return new AppleAccount
                {
                    Email = email,
                    Name = name,
                    UserId = userId,
                    Token = result.IdToken
                };
            }

            return null;
        }

        /// <summary>
        /// function to handle mobile google login
        /// </summary>
        /// <returns></returns>
        public async Task<string> GoogleLogin()
        {
            // An empty string, not null, tells callers that sign-in failed.
            var result = await OnAuthenticate("Google");
            if (result != null)
                return result.AccessToken;
            else
                return string.Empty;
        }

        /// <summary>
        /// Call API to send email to reset password
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public async Task<bool> ForgotPassword(string email)
        {
            var queryParameters = new Dictionary<string, string>() { { "email", email } };
            var strBuilder = new StringBuilder();
            strBuilder.Append(Helper.AuthBaseUrl);
            strBuilder.Append("api/Account/ForgotPassword");

            // The email is sent as a query parameter, and only the success flag is reported back.
            var response = await HttpService.GetAsync(strBuilder.ToString(), queryParameters, null);

            return response.Success;
        }

        /// <summary>
        /// function to handle mobile linkedin login
        /// </summary>
        /// <returns></returns>
        public async Task<string> LinkedInLogin()
        {
            var result = await OnAuthenticate("LinkedIn");
            if (result != null)
                return result.AccessToken;
            else
                return string.Empty;
            
        }

        /// <summary>
        /// Login meeting attendee using user username and password, retruns token to use for authenticated request
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public async Task<AuthResponse> Login(string username, string password)
        {
            var strBuilder = new StringBuilder();
            strBuilder.Append(Helper.AuthBaseUrl);
            strBuilder.Append("oauth/token");
            // These are OAuth password-grant form fields. Username and password must be non-null
            // because Trim is called on them, and the client id depends on whether the
            // CustomItemLogin feature flag is on.
            var formParameters = new Dictionary<string, string>()
            {
                { "username", username.Trim() },
                { "password", password.Trim() },
                { "client_id", FlockFeature.FeatureEnabled(eFlockFeature.CustomItemLogin)?"mobile.Item": "platform" },
                { "grant_type", "password"}
            };
            // Posts an empty body carrying the form parameters. A failed request returns null
            // rather than an error.
            var response = await HttpService.PostAsync<string>(strBuilder.ToString(), string.Empty, formParameters, null, null);
            if (response.Success)
            {
                // The raw response text is parsed into the token response.
                return AuthResponse.FromJson(response.Response);
            }
            return null;
        }

        /// <summary>
        /// Register user with provided info
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public async Task<HttpResponse> Register(User  user )
        {
            var strBuilder = new StringBuilder();
            strBuilder.Append(Helper.AuthBaseUrl);
            strBuilder.Append("api/Account/CreateAttendee");
            // The HttpResponse is returned unchanged, which leaves the success check to the
            // caller.
            return await HttpService.PostAsync(strBuilder.ToString(), user, null, null, null);
        }

        /// <summary>
        /// Delete user profile.
        /// </summary>
        /// <returns></returns>
        public async Task<bool> DeleteUserProfile()
        {
            var strBuilder = new StringBuilder();
            strBuilder.Append(Helper.AuthBaseUrl);
            strBuilder.Append("api/Account/DeleteAccount");
            // No account identifier is sent in this request, and callers receive only the success
            // flag.
            var response = await HttpService.DeleteAsync<string>(strBuilder.ToString(), null);
            if (response.Success)
            {
                return true;
            }
            return false;
        }
    }
}
