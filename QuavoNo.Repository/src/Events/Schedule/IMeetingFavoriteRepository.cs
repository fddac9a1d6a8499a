/*
 * Stores MeetingFavorite records and adds a save plus three checks by event id and optional sub
 * id: calendar entry, favourite and reminder.
 */
using QuavoNo.Models.Models.Schedule;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Events.Schedule
{
    public interface IMeetingFavoriteRepository : IBaseLiteDbRepository<MeetingFavorite>
    {
        bool IsCalendarSet(string eventId, string subID = "");
        bool IsFavorite(string eventId, string subID = "");
        bool IsReminderAdded(string eventId, string subID = "");
        bool SaveFavorite(MeetingFavorite meetingFavorite);
    }
}
