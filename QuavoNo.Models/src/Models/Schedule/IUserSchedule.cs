/*
 * Three per-user flags on a schedule item: subscribed, reminded and added to the calendar.
 */
namespace QuavoNo.Models.Models.Schedule
{
    public interface IUserSchedule
    {
        bool IsUserSubscribed { get; set; }

        bool IsUserReminded { get; set; }

        bool IsCalendarAdded { get; set; }
    }
}
