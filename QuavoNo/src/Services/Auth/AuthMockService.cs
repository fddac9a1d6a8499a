/*
 * Implements IAuthService without any storage, so every token read returns the same empty string.
 */
using QuavoNo.Interfaces;
using System;

namespace QuavoNo.Services.Auth
{
    public class AuthMockService : IAuthService
    {
        public string GetAuthToken()
        {
            return "";
        }

        public void SetAuthToken(string authToken)
        {
            throw new NotImplementedException();
        }
    }
}
