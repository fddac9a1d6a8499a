/*
 * Declares registering a user from a register model, returning a bool.
 */
using System.Threading.Tasks;

namespace QuavoNo.Services.Register
{
    public interface IRegisterService
    {
        Task<bool> RegisterUser(global::QuavoNo.Models.Models.Register.Register register);
    }
}
