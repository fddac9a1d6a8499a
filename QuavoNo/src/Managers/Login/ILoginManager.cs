/*
 * Contract for sign-in by password, LinkedIn, Google or Apple, registration, sign-out, email
 * password reset and account deletion; all but LogoutAsync are asynchronous and return bool.
 */
using System.Threading.Tasks;

namespace QuavoNo.Managers.Login
{
    public interface ILoginManager
    {
        Task<bool> LoginAsync(string username, string password);
        Task<bool> RegisterAsync(Models.Models.User.User user);
        Task<bool> LinkedInLoginAsync();
        Task<bool> GoogleLoginAsync();
        Task<bool> AppleLoginAsync();
        void LogoutAsync();
        Task<bool> ForgotPasswordAsync(string email);
        Task<bool> DeleteAccountAsync();
    }
}
