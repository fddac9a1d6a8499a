/*
 * Declares attendee access for an event identified by a string ID: fetching the attendee list
 * asynchronously or offline, checking and performing opt-in, and fetching a single attendee.
 */
using QuavoNo.Models.Models.Attendee;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuavoNo.Managers.Events.Attendee
{
    public interface IEventAttendeeManager
    {
        Task<List<EventAttendee>> GetEventAttendeesAsync(string eventId);
        List<EventAttendee> GetEventAttendeesOffline(string eventId);
        bool IsAttendeeOptIn(string eventId);
        Task<bool> OptInAttendee(string eventId);
        Task<EventAttendee> GetEventAttendee(string eventId);
    }
}
