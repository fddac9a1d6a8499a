/*
 * An attendee entry for a meeting, linking a user to a meeting and holding a request status and an
 * admin flag.
 */
using Newtonsoft.Json;

namespace QuavoNo.Models.Models.Meeting
{
    public class Member
    {
        [JsonProperty("userMeetingId")]
        public string UserMeetingId { get; set; }

        [JsonProperty("meetingId")]
        public string MeetingId { get; set; }

        /// <summary>
        /// Holds a full nested Meeting, while UserMeeting keeps the same key as a string.
        /// </summary>
        [JsonProperty("meeting")]
        public Meeting Meeting { get; set; }

        [JsonProperty("userId")]
        public string UserId { get; set; }

        [JsonProperty("userName")]
        public string UserName { get; set; }

        [JsonProperty("userImagePath")]
        public string UserImagePath { get; set; }

        /// <summary>
        /// Typed as the MeetingRequestStatus enum, while UserMeeting reads the same key as a raw
        /// long.
        /// </summary>
        [JsonProperty("requestStatus")]
        public MeetingRequestStatus RequestStatus { get; set; }

        [JsonProperty("admin")]
        public bool Admin { get; set; }
    }
}
