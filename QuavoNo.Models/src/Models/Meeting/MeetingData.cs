/*
 * Meeting details as returned in reply envelopes. The record id comes from BaseResponse's _id, and
 * attendees come as Member entries, not UserMeeting entries.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Meeting
{
    public class MeetingData : BaseResponse
    {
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
        /// StartTime and EndTime are nullable DateTime, so an absent time stays null and no offset
        /// is kept.
        /// </summary>
        [JsonProperty("startTime")]
        public Nullable<DateTime> StartTime { get; set; }

        [JsonProperty("endTime")]
        public Nullable<DateTime> EndTime { get; set; }

        /// <summary>
        /// Stays null if the JSON has no members key, since nothing here sets it up.
        /// </summary>
        [JsonProperty("members")]
        public List<Member> Members { get; set; }

        [JsonProperty("pushConnectionString")]
        public string PushConnectionString { get; set; }

        [JsonProperty("pushHubName")]
        public string PushHubName { get; set; }

        /// <summary>
        /// Here the flag is int, while Meeting and UserMeeting use long for the same key.
        /// </summary>
        [JsonProperty("isDeleted")]
        public int IsDeleted { get; set; }
    }
}
