/*
 * Stores and loads Event records through the shared LiteDB base repository and adds no members of
 * its own.
 */
using QuavoNo.Models.Models.Events;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Events
{
    public class EventRepository: BaseLiteDbRepository<Event>, IEventRepository
    {
        public EventRepository()
        {
        }
    }
}
