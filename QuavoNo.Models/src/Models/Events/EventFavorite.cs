/*
 * A BaseFavorite for events that adds push, alert and unlock flags.
 */
namespace QuavoNo.Models.Models.Events
{
    public class EventFavorite : BaseFavorite
    {
        public bool PushRegistered { get; set; }

        public bool UserAlerted { get; set; }

        public bool EventUnlocked { get; set; }
    }
}
