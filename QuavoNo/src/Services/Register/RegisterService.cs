/*
 * Registers a new account by posting the Register model to the auth server's register endpoint
 * with userType set to app. It returns only the request's success flag, and any reply content is
 * not read.
 */
using System.Threading.Tasks;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Models.Models.Register;
using QuavoNo.Services.Base;
using QuavoNo.Services.Http;
using System.Text;

namespace QuavoNo.Services.Register
{
    public class RegisterService : BaseService, IRegisterService
    {
        public RegisterService(IHttpService httpService) : base(httpService) { }

        public async Task<bool> RegisterUser(Models.Models.Register.Register register)
        {
            var url = new StringBuilder();
            url.Append($"{Helper.AuthBaseUrl}auth/register?userType=app");

            var response = await HttpService.PostAsync(url.ToString(), register, null, null);

            if (response.Success)
                return true;

            return false;
        }
    }
}
