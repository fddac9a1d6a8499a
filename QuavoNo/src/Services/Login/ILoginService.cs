/*
 * Declares sign-in through Apple, Google and LinkedIn, password login, password reset,
 * registration and profile deletion. Register returns the raw HttpResponse, while Login returns a
 * parsed AuthResponse.
 */
using System.Threading.Tasks;
using QuavoNo.Models.Models.Apple;
using QuavoNo.Models.Models.Auth;
using QuavoNo.Services.Http;

namespace QuavoNo.Services.Login
{
    public interface ILoginService
    {
        Task<AppleAccount> AppleLogin();
        Task<string> GoogleLogin();
        Task<string> LinkedInLogin();
        Task<bool> ForgotPassword(string email);
        Task<AuthResponse> Login(string username, string password);
        Task<HttpResponse> Register(Models.Models.User.User user);
        Task<bool> DeleteUserProfile();
    }
}
