/*
 * Stores Event records using only the shared base operations.
 */
using QuavoNo.Models.Models.Events;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Events
{
    public interface IEventRepository : IBaseLiteDbRepository<Event>
    {
    }
}
