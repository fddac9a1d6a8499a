/*
 * A rating aimed at a schedule session, built on BaseRating.
 */
namespace QuavoNo.Models.Models.Schedule
{
    public class ScheduleRating : BaseRating
    {
        public string ScheduleId { get; set; }
    }
}
