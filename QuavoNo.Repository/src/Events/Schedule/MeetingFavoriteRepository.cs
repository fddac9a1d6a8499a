using System;
using System.Collections.Generic;
using QuavoNo.Models.Models.Schedule;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Events.Schedule
{
    /// <summary>
    /// Holds one record per event and meeting pair with favourite, calendar and reminder flags.
    /// </summary>
    public class MeetingFavoriteRepository : BaseLiteDbRepository<MeetingFavorite>,
        IMeetingFavoriteRepository
    {
        /// <summary>
        /// With subID left at its empty default, only a record whose MeetingId is also empty
        /// matches.
        /// </summary>
        public bool IsCalendarSet(string eventId, string subID = "")
        {
            var schedule = FindOne(r => r.EventId == eventId && r.MeetingId == subID);
            // A missing record reads as false.
            return schedule != null ? schedule.IsCalendar : false;
        }

        public bool IsFavorite(string eventId, string subID = "")
        {
            var schedule = FindOne(r => r.EventId == eventId && r.MeetingId == subID);
            return schedule != null ? schedule.Favorite : false;
        }

        public bool IsReminderAdded(string eventId, string subID = "")
        {
            var schedule = FindOne(r => r.EventId == eventId && r.MeetingId == subID);
            return schedule != null ? schedule.IsReminder : false;
        }

        public bool SaveFavorite(MeetingFavorite scheduleFavorite)
        {
            var schedule = FindOne(r => r.EventId == scheduleFavorite.EventId && r.MeetingId == scheduleFavorite.MeetingId);

            if (schedule == null)
            {
                // A new GUID string is assigned only when no record exists for this pair.
                scheduleFavorite.Id = Guid.NewGuid().ToString();

                return Create(scheduleFavorite, new List<System.Linq.Expressions.Expression<Func<MeetingFavorite, string>>>()
                {
                    r => r.EventId,
                    r => r.MeetingId
                });
            }

            // Keeps the stored Id so Update replaces the existing record; every flag comes from
            // the incoming object.
            scheduleFavorite.EventId = schedule.EventId;
            scheduleFavorite.Id = schedule.Id;

            return Update(scheduleFavorite);
        }
    }
}
