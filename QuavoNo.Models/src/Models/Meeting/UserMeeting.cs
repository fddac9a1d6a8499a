/*
 * A user's link to a meeting as nested in Meeting.UserMeetings. It has the same audit fields as
 * Meeting and the same user fields as Member, but flatter types.
 */
using Newtonsoft.Json;
using System;

namespace QuavoNo.Models.Models.Meeting
{
    public class UserMeeting
    {
        [JsonProperty("createDate")]
        public DateTimeOffset CreateDate { get; set; }

        /// <summary>
        /// The type is not nullable, so an absent deleteDate reads as default(DateTimeOffset).
        /// </summary>
        [JsonProperty("deleteDate")]
        public DateTimeOffset DeleteDate { get; set; }

        [JsonProperty("createUser")]
        public string CreateUser { get; set; }

        [JsonProperty("deleteUser")]
        public string DeleteUser { get; set; }

        [JsonProperty("isDeleted")]
        public long IsDeleted { get; set; }

        [JsonProperty("userMeetingId")]
        public string UserMeetingId { get; set; }

        [JsonProperty("meetingId")]
        public string MeetingId { get; set; }

        /// <summary>
        /// This is a string and not a Meeting object, so a nested meeting object under this key
        /// will not fit this type.
        /// </summary>
        [JsonProperty("meeting")]
        public string Meeting { get; set; }

        [JsonProperty("userId")]
        public string UserId { get; set; }

        [JsonProperty("userName")]
        public string UserName { get; set; }

        [JsonProperty("userImagePath")]
        public string UserImagePath { get; set; }

        /// <summary>
        /// This is a raw number; turning it into Member's MeetingRequestStatus enum takes an
        /// explicit cast.
        /// </summary>
        [JsonProperty("requestStatus")]
        public long RequestStatus { get; set; }

        [JsonProperty("admin")]
        public bool Admin { get; set; }
    }
}
