/*
 * A meeting payload made by the client, with title, venue, time range, attendee list and push
 * settings, serialized under the same camelCase keys the replies use.
 */
using QuavoNo.Models.Converters;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Meeting
{
    public class MeetingRequest
    {
        /// <summary>
        /// Members starts as an empty list, so callers can add attendees right away without a null
        /// check.
        /// </summary>
        public MeetingRequest()
        {
            this.Members = new List<Member>();
        }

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
        /// StartTime and EndTime are not nullable; if they are never set, default(DateTimeOffset)
        /// is serialized.
        /// </summary>
        [JsonProperty("startTime")]
        public DateTimeOffset StartTime { get; set; }

        [JsonProperty("endTime")]
        public DateTimeOffset EndTime { get; set; }

        [JsonProperty("members")]
        public List<Member> Members { get; set; }

        [JsonProperty("pushConnectionString")]
        public string PushConnectionString { get; set; }

        [JsonProperty("pushHubName")]
        public string PushHubName { get; set; }
    }
}
