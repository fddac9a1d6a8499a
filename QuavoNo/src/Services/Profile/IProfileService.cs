/*
 * Declares fetching and updating the user profile, with the update returning a bool, and listing
 * company property fields.
 */
using QuavoNo.Models.Models.User;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuavoNo.Services.Profile
{
    public interface IProfileService
    {
        Task<User> GetUserProfile();
        Task<bool> UpdateUserProfile(User user);
        Task<List<Field>> GetCompanyProperties();
    }
}
