/*
 * Declares one awaitable call that yields a LinkedIn authentication token as a string.
 */
using System.Threading.Tasks;

namespace QuavoNo.Interfaces
{
    public interface ILinkedInService
    {
        Task<string> GetLinkedInAuthToken();
    }
}
