/*
 * Holds an Apple account's email, name, token, user id and real-user status, all as plain strings.
 */
namespace QuavoNo.Models.Models.Apple
{
    public class AppleAccount
    {
        public string Email { get; set; }

        public string Name { get; set; }

        public string Token { get; set; }

        public string RealUserStatus { get; set; }
        
        public string UserId { get; set; }
    }
}
