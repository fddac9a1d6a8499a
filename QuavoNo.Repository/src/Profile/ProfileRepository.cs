/*
 * Stores and loads User records through the shared LiteDB base repository and adds no members of
 * its own.
 */
using QuavoNo.Models.Models.User;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Profile
{
    public class ProfileRepository : BaseLiteDbRepository<User>, IProfileRepository
    {
        public ProfileRepository()
        {

        }
    }
}
