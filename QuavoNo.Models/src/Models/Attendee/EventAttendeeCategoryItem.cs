/*
 * A named category item, tied to an event by EventId.
 */
namespace QuavoNo.Models.Models.Attendee
{
    public class EventAttendeeCategoryItem
    {
        public string EventAttendeeCategoryItemId { get; set; }

        public string EventId { get; set; }

        public string Name { get; set; }
    }
}
