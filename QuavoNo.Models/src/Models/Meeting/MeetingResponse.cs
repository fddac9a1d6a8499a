/*
 * An envelope for a reply that lists meetings: a success flag, a list of MeetingData, error
 * strings and a count. FromJson parses it with the shared Converter settings.
 */
using QuavoNo.Models.Converters;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Meeting
{
    public class MeetingResponse
    {
        /// <summary>
        /// Data starts as an empty list, so enumerating it on a new instance does not throw.
        /// </summary>
        public MeetingResponse()
        {
            this.Data = new List<MeetingData>();
        }

        [JsonProperty("succeeded")]
        public bool Succeeded { get; set; }

        [JsonProperty("data")]
        public List<MeetingData> Data { get; set; }

        [JsonProperty("errors")]
        public List<string> Errors { get; set; }

        /// <summary>
        /// Count comes from the JSON as its own value and is not derived from Data.Count.
        /// </summary>
        [JsonProperty("count")]
        public long Count { get; set; }

        public static MeetingResponse FromJson(string json) => Converter.DeserializeObject<MeetingResponse>(json, Converter.Settings);
    }
}
