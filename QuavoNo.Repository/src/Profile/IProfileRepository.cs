/*
 * Stores the User profile record using only the shared base operations.
 */
using QuavoNo.Models.Models.User;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Profile
{
    public interface IProfileRepository : IBaseLiteDbRepository<User>
    {
    }
}
