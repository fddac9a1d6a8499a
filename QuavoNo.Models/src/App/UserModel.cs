/*
 * Turns the stored User profile into a list display model. It copies the contact and profile
 * fields and sets the display name from the first and last name.
 */
using QuavoNo.Models.Models.User;

namespace QuavoNo.Models
{
    public class UserModel : BaseListModel
    {
        private string _profileImageUrl;

        public UserModel(User user)
        {
            FirstName = user.FirstName;
            LastName = user.LastName;
            Email = user.Email;
            MobileNumber = user.MobileNumber;
            CompanyName = user.CompanyName;
            JobTitle = user.JobTitle;
            Bio = user.Bio;
            Website = user.Website;
            SetName($"{user.FirstName} {user.LastName}", user.ProfileImageUrl);
            ProfileImageUrl = user.ProfileImageUrl;
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string MobileNumber { get; set; }
        public string CompanyName { get; set; }
        public string JobTitle { get; set; }
        public string Bio { get; set; }
        public string Website { get; set; }
        /// <summary>
        /// Every assignment also copies the value into ThumbImageUrl, so the list thumbnail follows
        /// any later change of picture. The constructor's assignment, which runs after SetName,
        /// applies this with the same URL.
        /// </summary>
        public string ProfileImageUrl { get => _profileImageUrl; set { Set(ref _profileImageUrl, value); ThumbImageUrl = value; } }
    }
}
