/*
 * One connection between two attendees, with their ids and names, the request date and the status,
 * under camelCase keys.
 */
using Newtonsoft.Json;
using System;

namespace QuavoNo.Models.Models.Connect
{
    public class Connection
    {
        [JsonProperty("requestEventAttendeeId")]
        public string RequestEventAttendeeId { get; set; }

        /// <summary>
        /// The key spelling 'recieved' must match the payload's spelling, because renaming it would
        /// stop the field from binding.
        /// </summary>
        [JsonProperty("recievedEventAttendeeId")]
        public string RecievedEventAttendeeId { get; set; }

        [JsonProperty("requestEventAttendeeName")]
        public string RequestEventAttendeeName { get; set; }

        [JsonProperty("recievedEventAttendeeName")]
        public string RecievedEventAttendeeName { get; set; }

        [JsonProperty("requestDate")]
        public DateTime RequestDate { get; set; }

        [JsonProperty("status")]
        public AttendeeConnectionStatus Status { get; set; }
    }
}
