/*
 * Stores one favorite record per event and meeting pair, matched on both EventId and MeetingId.
 * The three Is methods each read one flag from the matched record and return false when nothing
 * matches. SaveFavorite inserts a new record with a fresh Guid Id or overwrites the matched one.
 */
using System;
using System.Collections.Generic;
using QuavoNo.Models.Models.Schedule;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Events.Schedule
{
    public class MeetingFavoriteRepository : BaseLiteDbRepository<MeetingFavorite>,
        IMeetingFavoriteRepository
    {
        /// <summary>
        /// With the default subID of an empty string, only records whose MeetingId is the empty
        /// string match.
        /// </summary>
        public bool IsCalendarSet(string eventId, string subID = "")
        {
            var meeting = FindOne(r => r.EventId == eventId && r.MeetingId == subID);
            return meeting != null ? meeting.IsCalendar : false;
        }

        public bool IsFavorite(string eventId, string subID = "")
        {
            var meeting = FindOne(r => r.EventId == eventId && r.MeetingId == subID);
            return meeting != null ? meeting.Favorite : false;
        }

        public bool IsReminderAdded(string eventId, string subID = "")
        {
            var meeting = FindOne(r => r.EventId == eventId && r.MeetingId == subID);
            return meeting != null ? meeting.IsReminder : false;
        }

        public bool SaveFavorite(MeetingFavorite meetingFavorite)
        {
            var meeting = FindOne(r => r.EventId == meetingFavorite.EventId && r.MeetingId == meetingFavorite.MeetingId);

            if (meeting == null)
            {
                meetingFavorite.Id = Guid.NewGuid().ToString();

                // Both key fields are passed to the base Create, the same pair every lookup in
                // this class matches on.
                return Create(meetingFavorite, new List<System.Linq.Expressions.Expression<Func<MeetingFavorite, string>>>()
                {
                    r => r.EventId,
                    r => r.MeetingId
                });
            }

            // Only Id and EventId are taken from the stored record; every flag comes from the
            // caller's object, so the update replaces all stored flags.
            meetingFavorite.EventId = meeting.EventId;
            meetingFavorite.Id = meeting.Id;

            return Update(meetingFavorite);
        }
    }
}
