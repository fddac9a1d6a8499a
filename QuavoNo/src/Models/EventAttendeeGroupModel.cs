using PRILEZO.Api.Client;
using QuavoNo.Models.Models.Attendee;

namespace QuavoNo.Models
{
    /// <summary>
    /// The current attendee together with the chat group a conversation page opens.
    /// </summary>
    public class EventAttendeeGroupModel
    {
        public EventAttendeeGroupModel() { }

        public EventAttendeeGroupModel(EventAttendee eventAttendee, GroupModel group)
        {
            EventAttendee = eventAttendee;
            Group = group;
        }

        public EventAttendee EventAttendee { get; set; }
        public GroupModel Group { get; set; }
    }
}
