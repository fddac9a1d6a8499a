/*
 * Reads attendees filtered by event id and saves a batch of them under one event.
 */
using System.Collections.Generic;
using System.Linq;
using QuavoNo.Models.Models.Attendee;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Events.Attendee
{
    public class EventAttendeeRepository : BaseLiteDbRepository<EventAttendee>, IEventAttendeeRepository
    {
        public List<EventAttendee> GetEventAttendees(string eventId)
        {
            return FindByCondition(r => r.EventId == eventId).ToList();
        }

        public bool SaveEventAttendees(List<EventAttendee> eventAttendees, string eventId)
        {
            foreach (var attendee in eventAttendees)
            {
                // Mutates the caller's objects: the storage Id comes from EventAttendeeId, and
                // EventId is overwritten so GetEventAttendees(eventId) finds the whole batch.
                attendee.Id = attendee.EventAttendeeId;
                attendee.EventId = eventId;
            }

            return Create(eventAttendees);
        }
    }
}
