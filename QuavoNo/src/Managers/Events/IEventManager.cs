/*
 * Contract for event data: synchronous offline loads and Task-returning online loads of event
 * lists, per-event and per-schedule flags (favourite, reminder, calendar, push, alerted, unlocked,
 * registered), and registration.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuavoNo.Models;
using QuavoNo.Models.Models;
using QuavoNo.Models.Models.Events;
using QuavoNo.Repository.Custom;

namespace QuavoNo.Managers.Events
{
    public interface IEventManager
    {
        List<Event> LoadOfflineEvents();
        Task<List<Event>> LoadOnlineEvents();
        Task<List<Event>> LoadOnlineUserEvents();
        bool FavoriteEvent(EventsModel @event);
        bool UnFavoriteEvent(EventsModel @event);
        /// <summary>
        /// Schedule flags are set and cleared with a ScheduleModel but queried with a schedule id
        /// string.
        /// </summary>
        bool FavoriteSchedule(string eventId, ScheduleModel schedule);
        bool UnFavoriteSchedule(string eventId, ScheduleModel schedule);
        bool IsEventFavorite(string eventId);
        bool IsScheduleFavorite(string eventId, string scheduleId);
        bool IsUserRegisteredToEvent(string eventId);
        bool IsEventUnlocked(string eventId);
        bool IsEventOnline(string eventId);
        /// <summary>
        /// Both fetch one event by id asynchronously; GetFullEventDetails also takes a replaceData
        /// switch.
        /// </summary>
        Task<CustomEventModel> GetAndSaveEvent(string eventId);
        Task<CustomEventModel> GetFullEventDetails(string eventId, bool replaceData);
        List<Event> LoadOfflineUserEvents();
        bool UnlockEvent(string eventId);
        bool RemoveEvent(string eventId);
        bool Reset();
        bool AddReminderToSchedule(string eventId, ScheduleModel schedule);
        bool RemoveReminderFromSchedule(string eventId, ScheduleModel schedule);
        bool AddScheduleCalender(string eventId, ScheduleModel schedule);
        bool IsReminderAdded(string eventId, string scheduleId);
        bool IsCalenderAdded(string eventId, string scheduleId);
        /// <summary>
        /// Two overloads; the second also passes a list of Answer along with the event.
        /// </summary>
        Task<EventRegisterResponse> RegisterUserToEvent(EventsModel eventsModel);
        Task<EventRegisterResponse> RegisterUserToEvent(EventsModel eventsModel, List<Answer> answers);
        bool IsPushRegistered(string eventId);
        bool RegisterPush(string eventId);
        bool IsUserAlerted(string eventId);
        bool RegisterUserAlerted(string eventId);
        bool SetEventRegistered(EventsModel eventsModel);
    }
}
