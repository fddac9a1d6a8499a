/*
 * Declares the attendee lookups and the opt-in call that EventAttendeeService implements over
 * IHttpService. Both customization lookups take an attendee id; the other three take an event id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuavoNo.Models.Models.Attendee;
using QuavoNo.Models.Models.Schedule;

namespace QuavoNo.Services.Attendee
{
    public interface IEventAttendeeService
    {
        Task<List<EventAttendee>> GetEventAttendeesAsync(string eventId);
        Task<EventAttendee> GetEventAttendee(string eventId);
        Task<bool> AttendeeeOptInAsync(string eventId);
        Task<EventAttendeeCustomizationResponse> GetEventAttendeeCustomizationsAsync(string eventAttendeeId);
        Task<EventAttendeeScheduleCustomization> GetEventAttendeeScheduleCustomizationsAsync(string eventAttendeeId);
    }
}
