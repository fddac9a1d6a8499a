/*
 * A BaseFavorite for attendees that adds no members of its own.
 */
namespace QuavoNo.Models.Models.Attendee
{
    public class EventAttendeeFavorite : BaseFavorite
    {
        public EventAttendeeFavorite()
        {
        }
    }
}
