/*
 * Stores EventAttendee records and adds reading and saving a whole attendee list for one event id
 * at a time.
 */
using System.Collections.Generic;
using QuavoNo.Models.Models.Attendee;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Events.Attendee
{
    public interface IEventAttendeeRepository : IBaseLiteDbRepository<EventAttendee>
    {
        List<EventAttendee> GetEventAttendees(string eventId);
        bool SaveEventAttendees(List<EventAttendee> eventAttendees, string eventId);
    }
}
