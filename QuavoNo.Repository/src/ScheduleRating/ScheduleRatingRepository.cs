/*
 * Stores one rating per event and schedule pair. GetRating returns the stored record as a
 * BaseRating, or a new BaseRating with Rating 0 when none matches, so an unrated schedule looks
 * the same as one stored with 0. SaveRating inserts with a fresh Guid Id or overwrites the matched
 * record, keeping its Id, EventId and ScheduleId.
 */
using System;
using System.Collections.Generic;
using QuavoNo.Models.Models;
using QuavoNo.Models.Models.Schedule;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.ScheduleRating
{
    public class ScheduleRatingRepository: BaseLiteDbRepository<Models.Models.Schedule.ScheduleRating>,
        IScheduleRatingRepository
    {
        public Models.Models.BaseRating GetRating(string eventId, string scheduleId)
        {
            var ratings = FindOne(r => r.EventId == eventId && r.ScheduleId == scheduleId);

            if(ratings != null)
            {
                return ratings;
            }
            else
            {
                return new Models.Models.BaseRating() { Rating = 0 };
            }
        }

        public bool SaveRating(Models.Models.Schedule.ScheduleRating scheduleRating)
        {
            var ratings = FindOne(r => r.EventId == scheduleRating.EventId && r.ScheduleId == scheduleRating.ScheduleId);

            if(ratings == null)
            {
                scheduleRating.Id = Guid.NewGuid().ToString();

                return Create(scheduleRating, new List<System.Linq.Expressions.Expression<Func<Models.Models.Schedule.ScheduleRating, string>>>()
                {
                    r => r.ScheduleId,
                    r => r.EventId
                });
            }
            else
            {
                // Copying the stored Id and keys points Update at the existing record; all other
                // values come from the caller.
                scheduleRating.Id = ratings.Id;
                scheduleRating.EventId = ratings.EventId;
                scheduleRating.ScheduleId = ratings.ScheduleId;

                return Update(scheduleRating);
            }
        }
    }
}
