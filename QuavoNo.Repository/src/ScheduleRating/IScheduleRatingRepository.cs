/*
 * Stores ScheduleRating records and reads a session's rating as a BaseRating by event id and
 * schedule id.
 */
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.ScheduleRating
{
    public interface IScheduleRatingRepository : IBaseLiteDbRepository<Models.Models.Schedule.ScheduleRating>
    {
        Models.Models.BaseRating GetRating(string eventId, string scheduleId);
        bool SaveRating(Models.Models.Schedule.ScheduleRating scheduleRating);
    }
}
