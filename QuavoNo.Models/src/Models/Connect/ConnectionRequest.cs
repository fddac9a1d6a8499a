/*
 * Names the two attendees of a connection and its status, using the same 'recieved' key spelling
 * as Connection.
 */
using Newtonsoft.Json;

namespace QuavoNo.Models.Models.Connect
{
    public class ConnectionRequest
    {
        [JsonProperty("recievedEventAttendeeId")]
        public string RecievedEventAttendeeId { get; set; }

        [JsonProperty("requestEventAttendeeId")]
        public string RequestEventAttendeeId { get; set; }

        [JsonProperty("status")]
        public AttendeeConnectionStatus Status { get; set; }
    }
}
