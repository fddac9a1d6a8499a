/*
 * Reads and updates the signed-in user's account through two servers. Company custom properties
 * and account updates go to the API base URL, and user information goes to the auth base URL.
 * Reads return parsed models on success, or an empty list or null on failure, while the update
 * reports only whether the request succeeded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Models.Models.User;
using QuavoNo.Services.Base;
using QuavoNo.Services.Http;
using Humanizer;

namespace QuavoNo.Services.Profile
{
    public class ProfileService : BaseService, IProfileService
    {
        public ProfileService(IHttpService httpService) : base(httpService) { }

        public async Task<List<Field>> GetCompanyProperties()
        {
            var url = new StringBuilder();
            url.Append($"{Helper.ApiBaseUrl}Company/GetCompanyCustomAccountProperties?companyId=YOUR_COMPANY_ID");

            var response = await HttpService.GetAsync(url.ToString(), null, null);

            return response.Success ? Field.FromJson(response.Response) : new List<Field>();
        }

        public async Task<User> GetUserProfile()
        {
            var url = new StringBuilder();
            url.Append($"{Helper.AuthBaseUrl}api/Account/UserInformation");

            var response = await HttpService.GetAsync(url.ToString(), null, null);

            if (response.Success)
            {
                var user = User.FromJson(response.Response);
                // Keeps only the custom properties whose CompanyId matches the same company id
                // literal used in GetCompanyProperties, compared ignoring case under the current
                // culture.
                user.CustomCompanyProperties = user.CustomCompanyProperties.Where(r => r.CompanyId.Equals("YOUR_COMPANY_ID", System.StringComparison.CurrentCultureIgnoreCase)).ToList();
                return user;
            }

            // Unlike the list method above, a failed request returns null here, so callers must
            // check for it.
            return null;
        }

        public async Task<bool> UpdateUserProfile(User user)
        {
            var url = new StringBuilder();
            url.Append($"{Helper.ApiBaseUrl}User/UpdateAccount");

            var response = await HttpService.PostAsync(url.ToString(), user, null, null);

            return response.Success;
        }
    }
}
