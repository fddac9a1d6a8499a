/*
 * Coordinates event attendee data between a remote service and local storage. Attendee lists are
 * fetched online and cached per event, then read back from that cache when offline. An opt-in is
 * confirmed with the service before it is stored locally as a favorite record for the event. Only
 * the three injected collaborators are held as state.
 */
using QuavoNo.Models.Models;
using QuavoNo.Models.Models.Attendee;
using QuavoNo.Repository.Events.Attendee;
using QuavoNo.Repository.Events.Attendee.Favorite;
using QuavoNo.Services.Attendee;
using ReactiveUI;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace QuavoNo.Managers.Events.Attendee
{
    public class EventAttendeeManager : IEventAttendeeManager
    {
        private readonly IEventAttendeeService _eventAttendeeService;
        private readonly IEventAttendeeRepository _eventAttendeeRepository;
        private readonly IEventAttendeeFavoriteRepository _eventAttendeeFavoriteRepository;

        public EventAttendeeManager(IEventAttendeeService eventAttendeeService,
                                    IEventAttendeeRepository eventAttendeeRepository,
                                    IEventAttendeeFavoriteRepository eventAttendeeFavoriteRepository)
        {
            _eventAttendeeService = eventAttendeeService;
            _eventAttendeeRepository = eventAttendeeRepository;
            _eventAttendeeFavoriteRepository = eventAttendeeFavoriteRepository;
        }

        public async Task<EventAttendee> GetEventAttendee(string eventId)
        {
            return await _eventAttendeeService.GetEventAttendee(eventId);
        }

        public async Task<List<EventAttendee>> GetEventAttendeesAsync(string eventId)
        {
            var eventAttendees = await _eventAttendeeService.GetEventAttendeesAsync(eventId);

            // Only a non-empty result is saved, so an empty reply from the service leaves whatever
            // the repository already holds for this event.
            if (eventAttendees.Any())
                _eventAttendeeRepository.SaveEventAttendees(eventAttendees, eventId);

            return eventAttendees;
        }

        public List<EventAttendee> GetEventAttendeesOffline(string eventId)
        {
            var offlineAttendees = _eventAttendeeRepository.GetEventAttendees(eventId);

            // When the cache has nothing for the event, a new empty list is returned instead of
            // the repository's own result.
            return offlineAttendees.Any() ? offlineAttendees : new List<EventAttendee>();
        }

        /// <summary>
        /// Reads only the locally stored favorite record, such as the one written by OptInAttendee,
        /// and makes no service call.
        /// </summary>
        public bool IsAttendeeOptIn(string eventId) => _eventAttendeeFavoriteRepository.IsFavorite(eventId);

        public async Task<bool> OptInAttendee(string eventId)
        {
            var isAttendeeOptIn = await _eventAttendeeService.AttendeeeOptInAsync(eventId);

            // The local record is written only after the service confirms the opt-in. The result
            // is then the repository's save result, so a confirmed opt-in that fails to save still
            // reports false.
            if (isAttendeeOptIn)
            {
                return _eventAttendeeFavoriteRepository.SaveFavorite(new EventAttendeeFavorite
                {
                    EventId = eventId,
                    Favorite = true,
                });
            }

            return false;
        }
    }
}
