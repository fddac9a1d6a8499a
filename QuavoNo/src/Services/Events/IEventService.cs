/*
 * Declares event calls: listing all events, fetching one event's details by ID, listing the user's
 * registered events, and registering the user, optionally with answers.
 */
using QuavoNo.Models.Models.Events;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuavoNo.Services.Events
{
    public interface IEventService
    {
        Task<List<Event>> GetEventsAsync();
        Task<Event> GetEventDetailsAsync(string eventId);
        Task<List<Event>> GetRegisteredUserEventsAsync();
        Task<EventRegisterResponse> RegisterUserToEventAsync(string eventId);
        Task<EventRegisterResponse> RegisterUserToEventAsync(string eventId, List<Answer> answers);
    }
}
