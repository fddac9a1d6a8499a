/*
 * Stores CustomEventModel records and adds a lookup by event id.
 */
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Custom
{
    public interface ICustomEventModelRepository : IBaseLiteDbRepository<CustomEventModel>
    {
        CustomEventModel Get(string eventId);
    }
}
