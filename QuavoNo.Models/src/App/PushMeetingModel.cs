namespace QuavoNo.Models
{
    /// <summary>
    /// The data of a meeting push notification, handed to the meetings page.
    /// </summary>
    public class PushMeetingModel
    {
        public PushMeetingModel(string meetingId, string eventId)
        {
            MeetingId = meetingId;
            EventId = eventId;
        }

        public string MeetingId { get; set; }
        public string EventId { get; set; }
    }
}
