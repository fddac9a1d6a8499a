/*
 * Account and profile data for the user, read from JSON through FromJson.
 */
using System.Collections.Generic;

namespace QuavoNo.Models.Models.User
{
    /// <summary>
    /// The signed-in user's account and profile, with the company form answers.
    /// </summary>
    public class User : BaseResponse
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string MobileNumber { get; set; }
        public string CompanyName { get; set; }
        public string JobTitle { get; set; }
        public string Bio { get; set; }
        public string Website { get; set; }
        public string ProfileImageUrl { get; set; }
        /// <summary>
        /// Carries image content as text beside ProfileImageUrl, which holds a link.
        /// </summary>
        public string ProfileImageBase64 { get; set; }
        /// <summary>
        /// Initialised to an empty list, so a newly constructed User never starts with a null list.
        /// </summary>
        public List<Field> CustomCompanyProperties { get; set; } = new List<Field>();

        /// <summary>
        /// Passes Converter.Settings explicitly; Converter forwards the call to
        /// Converters.Converter.
        /// </summary>
        public static User FromJson(string json) => Converter.DeserializeObject<User>(json, Converter.Settings);
    }
}
