/*
 * A favorite entry for a schedule session, with reminder and calendar flags.
 */
namespace QuavoNo.Models.Models.Schedule
{
    public class ScheduleFavorite : BaseFavorite
    {
        public string ScheduleId { get; set; }
        public bool IsReminder { get; set; }
        public bool IsCalendar { get; set; }

    }
}
