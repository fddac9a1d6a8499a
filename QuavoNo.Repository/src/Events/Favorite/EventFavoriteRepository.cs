/*
 * Keeps one flag record per event id, holding four flags: favorite, push registered, user alerted
 * and event unlocked. Each Is method looks the record up by EventId and returns false when none is
 * found. Each setter follows one pattern: find by EventId, and if nothing is found, create the
 * caller's object with a fresh Guid Id. Otherwise it copies the stored Id and the flags it does
 * not own onto the caller's object and updates, so one call changes one flag and keeps the others.
 */
using System;
using System.Collections.Generic;
using QuavoNo.Models.Models.Events;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Events.Favorite
{
    public class EventFavoriteRepository : BaseLiteDbRepository<EventFavorite>, IEventFavoriteRepository
    {
        /// <summary>
        /// The lookup matches on EventId alone; subID takes no part in it.
        /// </summary>
        public bool IsFavorite(string eventId, string subID = "")
        {
            var events = FindOne(r => r.EventId == eventId);
            return events != null ? events.Favorite : false;
        }

        public bool IsPushRegistered(string eventId)
        {
            var events = FindOne(r => r.EventId == eventId);

            return events != null ? events.PushRegistered : false;
        }

        /// <summary>
        /// When no record is found, the caller's object is saved as given, so its flag values are
        /// whatever the caller set; only the update path forces PushRegistered to true.
        /// </summary>
        public bool RegisterPush(EventFavorite eventFavorite)
        {
            var events = FindOne(r => r.EventId == eventFavorite.EventId);

            if(events == null)
            {
                // Guid.ToString() gives the 36-character hyphenated form, which becomes the
                // record's Id.
                eventFavorite.Id = Guid.NewGuid().ToString();

                // The expression list passes EventId, the field every lookup here matches on, to
                // the base Create.
                return Create(eventFavorite, new List<System.Linq.Expressions.Expression<Func<EventFavorite, string>>>()
                {
                    r => r.EventId
                });
            }

            // The other three stored flags are copied over so this call changes only PushRegistered.
            eventFavorite.EventId = events.EventId;
            eventFavorite.Id = events.Id;
            eventFavorite.Favorite = events.Favorite;
            eventFavorite.PushRegistered = true;
            eventFavorite.UserAlerted = events.UserAlerted;
            eventFavorite.EventUnlocked = events.EventUnlocked;

            return Update(eventFavorite);
        }

        public bool IsUserAlerted(string eventId)
        {
            var events = FindOne(r => r.EventId == eventId);
            return events != null ? events.UserAlerted : false;
        }

        /// <summary>
        /// Same find-or-create pattern as RegisterPush, except the update path sets UserAlerted to
        /// true and copies the other three flags from the stored record.
        /// </summary>
        public bool RegisterUserAlerted(EventFavorite eventFavorite)
        {
            var events = FindOne(r => r.EventId == eventFavorite.EventId);

            if (events == null)
            {
                eventFavorite.Id = Guid.NewGuid().ToString();

                return Create(eventFavorite, new List<System.Linq.Expressions.Expression<Func<EventFavorite, string>>>()
                {
                    r => r.EventId
                });
            }

            eventFavorite.EventId = events.EventId;
            eventFavorite.Id = events.Id;
            eventFavorite.Favorite = events.Favorite;
            eventFavorite.PushRegistered = events.PushRegistered;
            eventFavorite.UserAlerted = true;
            eventFavorite.EventUnlocked = events.EventUnlocked;

            return Update(eventFavorite);
        }
        /// <summary>
        /// Unlike the other setters, the update path does not copy Favorite from the stored record,
        /// so the caller's Favorite value is written whether true or false, while the other three
        /// flags are kept. Example: stored Favorite true and PushRegistered true, caller passes
        /// Favorite false; the result is Favorite false and PushRegistered true.
        /// </summary>
        public bool SaveFavorite(EventFavorite eventFavorite)
        {
            var events = FindOne(r => r.EventId == eventFavorite.EventId);

            if (events == null)
            {
                eventFavorite.Id = Guid.NewGuid().ToString();

                return Create(eventFavorite, new List<System.Linq.Expressions.Expression<Func<EventFavorite, string>>>()
                {
                    r => r.EventId
                });
            }

            eventFavorite.EventId = events.EventId;
            eventFavorite.Id = events.Id;
            eventFavorite.PushRegistered = events.PushRegistered;
            eventFavorite.UserAlerted = events.UserAlerted;
            eventFavorite.EventUnlocked = events.EventUnlocked;

            return Update(eventFavorite);
        }


        public bool IsEventUnlocked(string eventId)
        {
            var events = FindOne(r => r.EventId == eventId);
            return events != null ? events.EventUnlocked : false;
        }

        /// <summary>
        /// The update path sets EventUnlocked to true and keeps the stored Favorite, PushRegistered
        /// and UserAlerted values.
        /// </summary>
        public bool UnlockEvent(EventFavorite eventFavorite)
        {
            var events = FindOne(r => r.EventId == eventFavorite.EventId);

            if (events == null)
            {
                eventFavorite.Id = Guid.NewGuid().ToString();

                return Create(eventFavorite, new List<System.Linq.Expressions.Expression<Func<EventFavorite, string>>>()
                {
                    r => r.EventId
                });
            }

            eventFavorite.EventId = events.EventId;
            eventFavorite.Id = events.Id;
            eventFavorite.Favorite = events.Favorite;
            eventFavorite.PushRegistered = events.PushRegistered;
            eventFavorite.UserAlerted = events.UserAlerted;
            eventFavorite.EventUnlocked = true;

            return Update(eventFavorite);
        }
    }
}
