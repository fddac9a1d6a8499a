/*
 * Response envelope for connections: a success flag, a list of Connection, errors and a count,
 * read through Converter. The file also defines the connection status enum.
 */
using QuavoNo.Models.Converters;
using Newtonsoft.Json;
using System.Collections.Generic;
using static QuavoNo.Models.Converters.Converter;

namespace QuavoNo.Models.Models.Connect
{
    public class ConnectionResponse
    {
        [JsonProperty("succeeded")]
        public bool Succeeded { get; set; }

        [JsonProperty("data")]
        public List<Connection> Data { get; set; }

        [JsonProperty("errors")]
        public List<string> Errors { get; set; }

        [JsonProperty("count")]
        public long Count { get; set; }

        public static ConnectionResponse FromJson(string json) => DeserializeObject<ConnectionResponse>(json, Settings);
    }

    /// <summary>
    /// Pinned to 0, 1 and 2; both Connection and ConnectionRequest use it.
    /// </summary>
    public enum AttendeeConnectionStatus
    {
        Pending = 0,
        Confirmed = 1,
        Declined = 2
    }
}
