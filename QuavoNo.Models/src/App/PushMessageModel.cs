namespace QuavoNo.Models
{
    /// <summary>
    /// The data of a chat push notification, handed to the messages page.
    /// </summary>
    public class PushMessageModel
    {
        public PushMessageModel(string groupId, string eventAttendeeId, string eventId)
        {
            GroupId = groupId;
            EventAttendeeId = eventAttendeeId;
            EventId = eventId;
        }

        public string GroupId { get; set; }
        public string EventAttendeeId { get; set; }
        public string EventId { get; set; }
    }
}
