/*
 * A meeting as stored, with audit fields, time range, attendee links and push settings. A Member
 * holds one of these in its meeting property.
 */
using QuavoNo.Models.Converters;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Meeting
{
    public class Meeting
    {
        [JsonProperty("createDate")]
        public DateTimeOffset CreateDate { get; set; }

        /// <summary>
        /// The type is not nullable, so a missing deleteDate leaves default(DateTimeOffset) and not
        /// null.
        /// </summary>
        [JsonProperty("deleteDate")]
        public DateTimeOffset DeleteDate { get; set; }

        [JsonProperty("createUser")]
        public string CreateUser { get; set; }

        [JsonProperty("deleteUser")]
        public string DeleteUser { get; set; }

        /// <summary>
        /// Deletion is a numeric flag (long) here, while MeetingData uses int for the same key.
        /// </summary>
        [JsonProperty("isDeleted")]
        public long IsDeleted { get; set; }

        [JsonProperty("meetingId")]
        public string MeetingId { get; set; }

        [JsonProperty("eventId")]
        public string EventId { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("venue")]
        public string Venue { get; set; }

        /// <summary>
        /// StartTime and EndTime are DateTimeOffset, which keeps the sender's offset, unlike
        /// MeetingData's nullable DateTime.
        /// </summary>
        [JsonProperty("startTime")]
        public DateTimeOffset StartTime { get; set; }

        [JsonProperty("endTime")]
        public DateTimeOffset EndTime { get; set; }

        /// <summary>
        /// Each UserMeeting entry carries its meeting as a string, not as a nested Meeting, which
        /// keeps the JSON from nesting in a loop.
        /// </summary>
        [JsonProperty("userMeetings")]
        public List<UserMeeting> UserMeetings { get; set; }

        [JsonProperty("pushConnectionString")]
        public string PushConnectionString { get; set; }

        [JsonProperty("pushHubName")]
        public string PushHubName { get; set; }
    }

}
