/*
 * A favorite entry for a meeting, with reminder and calendar flags.
 */
namespace QuavoNo.Models.Models.Schedule
{
    public class MeetingFavorite : BaseFavorite
    {
        public string MeetingId { get; set; }
        public bool IsReminder { get; set; }
        public bool IsCalendar { get; set; }

    }
}
