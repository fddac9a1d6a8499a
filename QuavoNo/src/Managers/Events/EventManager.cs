/*
 * Manages events by combining a remote event service with local repositories for events, full
 * event details, event favorite records and schedule favorite records. Online loads fetch events,
 * set local flags (Id copied from EventId, registration, online, unlocked) and store them, so
 * offline loads can later read the same repository. UnlockEvent, RegisterPush and
 * RegisterUserAlerted build an EventFavorite from the current values of the other flags, so
 * setting one flag keeps the rest. Schedule favorite, reminder and calendar changes likewise carry
 * the schedule model's other flags into each saved ScheduleFavorite. A successful, non-pending
 * registration sets push notification tags and marks the stored event as registered.
 */
using AsyncAwaitBestPractices;
using QuavoNo.Models;
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models;
using QuavoNo.Models.Models.Events;
using QuavoNo.Models.Models.Schedule;
using QuavoNo.Repository.Custom;
using QuavoNo.Repository.Events;
using QuavoNo.Repository.Events.Favorite;
using QuavoNo.Repository.Events.Schedule;
using QuavoNo.Services.Events;
using ReactiveUI;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuavoNo.Helpers;

namespace QuavoNo.Managers.Events
{
    public class EventManager : IEventManager
    {
        private readonly IEventService _eventService;
        private readonly IEventFavoriteRepository _eventFavoriteRepository;
        private readonly IEventRepository _eventRepository;
        private readonly ICustomEventModelRepository _customEventModelRepository;
        private readonly IScheduleFavoriteRepository _scheduleFavoriteRepository;

        public EventManager(IEventService eventService,
                            IEventFavoriteRepository eventFavoriteRepository,
                            IEventRepository eventRepository,
                            ICustomEventModelRepository customEventModelRepository,
                            IScheduleFavoriteRepository scheduleFavoriteRepository)
        {
            _eventService = eventService;
            _eventFavoriteRepository = eventFavoriteRepository;
            _eventRepository = eventRepository;
            _customEventModelRepository = customEventModelRepository;
            _scheduleFavoriteRepository = scheduleFavoriteRepository;
        }

        /// <summary>
        /// Returns only stored events flagged online. LoadOnlineEvents sets that flag on everything
        /// it stores, and LoadOnlineUserEvents copies it from an earlier stored copy, so registered
        /// events never loaded online are left out.
        /// </summary>
        public List<Event> LoadOfflineEvents() => _eventRepository.FindAll().Where(r => r.IsEventOnline)?.ToList();

        public async Task<List<Event>> LoadOnlineEvents()
        {
            var events = await _eventService.GetEventsAsync();

            // On this early return nothing is written to the repository, so previously stored
            // events stay as they were.
            if (!events.AnyOrNull())
                return new List<Event>();

            // With nothing stored yet, there can be no registration or unlock state to carry over,
            // so the per-event lookups are skipped and both flags start false. Events stored by the
            // registered-events load count too, though they carry no online flag.
            if (_eventRepository.FindAll().Any())
            {
                // Id mirrors EventId, as in every other place this class builds stored events.
                // Every fetched event is marked online in both branches.
                foreach (var @event in events)
                {
                    @event.Id = @event.EventId;
                    // Read from the stored copy before Create stores the fresh list. For example,
                    // an event stored earlier with IsRegisteredToEvent true keeps true, while one
                    // never stored, or stored with null, gets false.
                    @event.IsRegisteredToEvent = IsUserRegisteredToEvent(@event.EventId);
                    @event.IsEventOnline = true;
                    // Unlock state comes from the event favorite records, not from the event
                    // repository.
                    @event.IsEventUnlocked = IsEventUnlocked(@event.EventId);
                }
            }
            else
            {
                foreach (var @event in events)
                {
                    @event.Id = @event.EventId;
                    @event.IsRegisteredToEvent = false;
                    @event.IsEventOnline = true;
                    @event.IsEventUnlocked = false;
                }
            }

            // Both branches store the same list. These stored copies are what LoadOfflineEvents
            // and LoadOfflineUserEvents later read.
            _eventRepository.Create(events);

            return events;
        }

        public async Task<List<Event>> LoadOnlineUserEvents()
        {
            // Collects two entries per registered event, its attendee id and its event id, for
            // push notification tagging.
            var tags = new List<string>();
            var userEvents = await _eventService.GetRegisteredUserEventsAsync();

            // The service's own result is returned unchanged, not a new list as in
            // LoadOnlineEvents. In that case nothing is stored and no tags are set.
            if (!userEvents.AnyOrNull())
                return userEvents;

            foreach (var @event in userEvents)
            {
                @event.IsRegisteredToEvent = true;
                @event.Id = @event.EventId;
                // The online flag is carried over from any stored copy, and it must be read before
                // Create below. An event first seen here, and never loaded by LoadOnlineEvents, is
                // stored as not online, so LoadOfflineEvents skips it.
                @event.IsEventOnline = IsEventOnline(@event.EventId);
                tags.Add(@event.EventAttendeeId);
                tags.Add(@event.EventId);
            }
            _eventRepository.Create(userEvents);
            // Tags are set once, after storing, for all events together. For two events this sends
            // four tags in list order: attendee id, event id, attendee id, event id.
            await tags.ToArray().SetPushNotificationTagsAsync();
            return userEvents;
        }

        public bool FavoriteEvent(EventsModel @event)
        {
            // Returns false without writing when the event is already a favorite. The saved record
            // sets only EventId and Favorite.
            if (_eventFavoriteRepository.IsFavorite(@event.Id))
                return false;

            return _eventFavoriteRepository.SaveFavorite(new EventFavorite { EventId = @event.Id, Favorite = true });
        }

        public bool UnFavoriteEvent(EventsModel @event)
        {
            // Only an existing favorite is switched off, by saving a record with Favorite false.
            // Otherwise false is returned with no write.
            if (!_eventFavoriteRepository.IsFavorite(@event.Id))
                return false;

            return _eventFavoriteRepository.SaveFavorite(new EventFavorite { EventId = @event.Id, Favorite = false });
        }

        public bool FavoriteSchedule(string eventId, ScheduleModel schedule)
        {
            // An already favorited schedule returns false. The saved record copies the model's
            // calendar and reminder flags, so they are stored alongside the favorite.
            if (_scheduleFavoriteRepository.IsFavorite(eventId, schedule.Id))
                return false;

            return _scheduleFavoriteRepository.SaveFavorite(new ScheduleFavorite { EventId = eventId, 
                                                                                   Favorite = true, 
                                                                                   ScheduleId = schedule.Id, 
                                                                                   IsCalendar = schedule.IsCalendarAdded, 
                                                                                   IsReminder = schedule.IsUserReminded });
        }

        public bool UnFavoriteSchedule(string eventId, ScheduleModel schedule)
        {
            // Only a favorited schedule is switched off. The model's calendar and reminder flags
            // are written again with Favorite false.
            if (!_scheduleFavoriteRepository.IsFavorite(eventId, schedule.Id))
                return false;

            return _scheduleFavoriteRepository.SaveFavorite(new ScheduleFavorite { EventId = eventId, 
                                                                                   Favorite = false, 
                                                                                   ScheduleId = schedule.Id,
                                                                                   IsCalendar = schedule.IsCalendarAdded,
                                                                                   IsReminder = schedule.IsUserReminded });
        }

        public bool IsEventFavorite(string eventId)
        {
            // Any repository exception is treated as not favorite. UnlockEvent, RegisterPush,
            // RegisterUserAlerted and LoadOfflineUserEvents call this while building records or
            // filtering events, so they get false instead of an exception.
            try
            {
                return _eventFavoriteRepository.IsFavorite(eventId);
            }
            catch
            {
                return false;
            }
        }

        public bool IsScheduleFavorite(string eventId, string scheduleId)
        {
            // Same fallback as IsEventFavorite: any exception reads as not favorite.
            try
            {
                return _scheduleFavoriteRepository.IsFavorite(eventId, scheduleId);
            }
            catch
            {
                return false;
            }
        }

        public bool IsUserRegisteredToEvent(string eventId)
        {
            // Looks up the stored event by EventId. A missing event and a null registration flag
            // both give false.
            var eventToCheck = _eventRepository.FindByCondition(r => r.EventId == eventId).FirstOrDefault();

            if (eventToCheck is not null)
                return eventToCheck.IsRegisteredToEvent ?? false;

            else
                return false;
        }

        public bool IsEventUnlocked(string eventId) => _eventFavoriteRepository.IsEventUnlocked(eventId);

        public bool IsEventOnline(string eventId)
        {
            // False when the event is not stored; otherwise the stored online flag.
            var eventToCheck = _eventRepository.FindByCondition(r => r.EventId == eventId).FirstOrDefault();

            return eventToCheck is not null && eventToCheck.IsEventOnline;
        }

        public async Task<CustomEventModel> GetAndSaveEvent(string eventId)
        {
            // Fetches full details and copies them into a CustomEventModel whose Id and EventId
            // are both the event id. The FAQs, media, pages, customizations and fields go through
            // the constructor; the rest go through the initializer.
            var eventDetails = await _eventService.GetEventDetailsAsync(eventId);
            var customEvent = new CustomEventModel(eventDetails.EventId,
                                                   eventDetails.FAQs,
                                                   eventDetails.Videos,
                                                   eventDetails.Photos,
                                                   eventDetails.PdFs,
                                                   eventDetails.AddionalPages,
                                                   eventDetails.AppCustomizations,
                                                   eventDetails.Fields)
            {
                Id = eventDetails.EventId,
                Title = eventDetails.Title,
                StartDate = eventDetails.StartDate,
                EndDate = eventDetails.EndDate,
                Location = eventDetails.Location,
                Venue = eventDetails.Venue,
                Description = eventDetails.Description,
                AccessType = eventDetails.AccessType,
                Url = eventDetails.Url,
                AccessPassword = eventDetails.AccessPassword,
                CloseDate = eventDetails.CloseDate,
                Company = eventDetails.Company,
                EventId = eventDetails.EventId,
                Speakers = eventDetails.Speakers,
                Organizations = eventDetails.Organizations,
                Sessions = eventDetails.Sessions,
                SpeakerDefaultOrderBy = eventDetails.SpeakerDefaultOrderBy,
                EventAttendeeId = eventDetails.EventAttendeeId,
                TimezoneRegion = eventDetails.TimezoneRegion,
                DisableAppLoginSignup = eventDetails.DisableAppLoginSignup,
                EventAttendeeCategoryItems = eventDetails.EventAttendeeCategoryItems
            };

            // Returns null when the local save fails, even though the details were fetched.
            // GetFullEventDetails relies on that null to fall back to the saved copy.
            if (_customEventModelRepository.Create(customEvent))
            {
                return customEvent;
            }
            else
                return default;
        }

        public async Task<CustomEventModel> GetFullEventDetails(string eventId, bool replaceData)
        {
            // With replaceData set, a fresh fetch is tried first. A null from a failed save falls
            // through to the stored copy.
            if (replaceData)
            {
                var newData = await GetAndSaveEvent(eventId);

                if (newData is not null)
                    return newData;
            }

            // With no stored copy the event is fetched and saved again, which can again give null.
            // For example, replaceData true with a failing save and nothing stored calls
            // GetAndSaveEvent twice and returns null.
            var savedEvent = _customEventModelRepository.Get(eventId);

            if (savedEvent is null)
                return await GetAndSaveEvent(eventId);

            else
                return savedEvent;
        }

        public List<Event> LoadOfflineUserEvents()
        {
            // Joins stored favorites with stored registered events. Because favorites are appended
            // after registered events, an event in both lists keeps its registered copy when
            // DistinctBy keeps the first entry per EventId.
            var allEvents = _eventRepository.FindAll();
            var favoriteEvents = allEvents.Where(r => IsEventFavorite(r.EventId))?.ToList();
            var usersEvents = allEvents.ToList().Where(r => r.IsRegisteredToEvent is not null && r.IsRegisteredToEvent.Value)?.ToList();
            usersEvents.AddRange(favoriteEvents);
            // For example, registered A and B with favorites B and C give A, B, B, C, which
            // becomes A, B, C.
            var events = usersEvents.DistinctBy(r => r.EventId).ToList();

            if (!events.Any())
                return new List<Event>();
            else
                return events.ToList();
        }

        /// <summary>
        /// Builds a full EventFavorite from the current favorite, push and alert state, so setting
        /// EventUnlocked keeps those flags.
        /// </summary>
        public bool UnlockEvent(string eventId) => _eventFavoriteRepository.UnlockEvent(new EventFavorite
        {
            EventId = eventId,
            Favorite = IsEventFavorite(eventId),
            PushRegistered = IsPushRegistered(eventId),
            UserAlerted = IsUserAlerted(eventId),
            EventUnlocked = true
        });

        /// <summary>
        /// Deletes matching stored events only. Favorite, schedule and custom event records are not
        /// touched by this call.
        /// </summary>
        public bool RemoveEvent(string eventId) => _eventRepository.Delete(r => r.EventId == eventId);

        /// <summary>
        /// Acts only on the event repository. Favorites, schedules and custom event details are
        /// left as they are.
        /// </summary>
        public bool Reset() => _eventRepository.Reset();

        public bool AddReminderToSchedule(string eventId, ScheduleModel schedule)
        {
            // Returns false when a reminder is already set. The saved record takes its calendar
            // flag from the model and uses IsUserSubscribed as its Favorite value.
            if (_scheduleFavoriteRepository.IsReminderAdded(eventId, schedule.Id)) return false;

            return _scheduleFavoriteRepository.SaveFavorite(new ScheduleFavorite { EventId = eventId,
                                                                                   ScheduleId = schedule.Id,
                                                                                   IsReminder = true, 
                                                                                   IsCalendar = schedule.IsCalendarAdded, 
                                                                                   Favorite = schedule.IsUserSubscribed });
        }

        public bool RemoveReminderFromSchedule(string eventId, ScheduleModel schedule)
        {
            // Only an existing reminder is cleared. The model's calendar and subscription flags
            // are written again with IsReminder false.
            if (!_scheduleFavoriteRepository.IsReminderAdded(eventId, schedule.Id)) return false;

            return _scheduleFavoriteRepository.SaveFavorite(new ScheduleFavorite { EventId = eventId, 
                                                                                   ScheduleId = schedule.Id, 
                                                                                   IsReminder = false, 
                                                                                   IsCalendar = schedule.IsCalendarAdded,
                                                                                   Favorite = schedule.IsUserSubscribed });
        }

        public bool AddScheduleCalender(string eventId, ScheduleModel schedule)
        {
            // Returns false when the calendar flag is already set. Otherwise it stores IsCalendar
            // true with the model's subscription and reminder flags.
            if (_scheduleFavoriteRepository.IsCalendarSet(eventId, schedule.Id)) return false;

            return _scheduleFavoriteRepository.SaveFavorite(new ScheduleFavorite
            {
                EventId = eventId,
                ScheduleId = schedule.Id,
                IsCalendar = true,
                Favorite = schedule.IsUserSubscribed,
                IsReminder = schedule.IsUserReminded
            });
        }

        public bool IsReminderAdded(string eventId, string scheduleId) => _scheduleFavoriteRepository.IsReminderAdded(eventId, scheduleId);

        public bool IsCalenderAdded(string eventId, string scheduleId) => _scheduleFavoriteRepository.IsCalendarSet(eventId, scheduleId);                                                            

        /// <summary>
        /// Push tags and the local registration flag are set only when access was granted, not when
        /// the status is Pending (access requested).
        /// </summary>
        public async Task<EventRegisterResponse> RegisterUserToEvent(EventsModel eventsModel)
        {
            // A null response is passed through as null, with no tags set and no local change.
            var registerUserToEvent = await _eventService.RegisterUserToEventAsync(eventsModel.Id);

            if (registerUserToEvent is not null)
            {
                if (registerUserToEvent.AttendeeStatus != AttendeeStatus.Pending)
                {
                    // The tags are the event id and the attendee id from the response. They are
                    // set before the local flag is updated.
                    await new[] { eventsModel.Id, registerUserToEvent.EventAttendeeId }.SetPushNotificationTagsAsync();

                    // Only an event already stored is marked registered. If none is stored, the
                    // server registration stands but nothing changes locally.
                    var event_ = _eventRepository.FindOne(r => r.EventId == eventsModel.Id);
                    if (event_ is not null)
                    {
                        event_.IsRegisteredToEvent = true;
                        _eventRepository.Update(event_);
                    }
                }

                return registerUserToEvent;
            }

            else return null;
        }

        /// <summary>
        /// Same flow as the single-argument overload, but the registration answers are sent with
        /// the request.
        /// </summary>
        public async Task<EventRegisterResponse> RegisterUserToEvent(EventsModel eventsModel, List<Answer> answers)
        {
            var registerUserToEvent = await _eventService.RegisterUserToEventAsync(eventsModel.Id, answers);

            if (registerUserToEvent is not null)
            {
                if (registerUserToEvent.AttendeeStatus != AttendeeStatus.Pending)
                {
                    await new[] { eventsModel.Id, registerUserToEvent.EventAttendeeId }.SetPushNotificationTagsAsync();

                    var event_ = _eventRepository.FindOne(r => r.EventId == eventsModel.Id);
                    if (event_ is not null)
                    {
                        event_.IsRegisteredToEvent = true;
                        _eventRepository.Update(event_);
                    }
                }

                return registerUserToEvent;
            }

            else return null;
        }

        public bool IsPushRegistered(string eventId) => _eventFavoriteRepository.IsPushRegistered(eventId);

        /// <summary>
        /// Like UnlockEvent, reads the other three flags first, so the saved record keeps them
        /// while PushRegistered becomes true.
        /// </summary>
        public bool RegisterPush(string eventId) => _eventFavoriteRepository.RegisterPush(new EventFavorite
            {
                EventId = eventId,
                Favorite = IsEventFavorite(eventId),
                UserAlerted = IsUserAlerted(eventId),
                EventUnlocked = IsEventUnlocked(eventId),
                PushRegistered = true
            });

        public bool IsUserAlerted(string eventId) => _eventFavoriteRepository.IsUserAlerted(eventId);

        /// <summary>
        /// Reads favorite, unlock and push state first, so the saved record keeps them while
        /// UserAlerted becomes true.
        /// </summary>
        public bool RegisterUserAlerted(string eventId) => _eventFavoriteRepository.RegisterUserAlerted(new EventFavorite
            {
                EventId = eventId,
                Favorite = IsEventFavorite(eventId),
                EventUnlocked = IsEventUnlocked(eventId),
                PushRegistered = IsPushRegistered(eventId),
                UserAlerted = true
            });

        /// <summary>
        /// Marks an already stored event as registered without calling the service or setting push
        /// tags. Returns false when the event is not stored; otherwise returns the Update result.
        /// </summary>
        public bool SetEventRegistered(EventsModel eventsModel)
        {
            var eventToSave = _eventRepository.FindOne(r => r.EventId == eventsModel.Id);

            if (eventToSave is not null)
            {
                eventToSave.IsRegisteredToEvent = true;
                return _eventRepository.Update(eventToSave);
            }
            return false;
        }
    }
}
