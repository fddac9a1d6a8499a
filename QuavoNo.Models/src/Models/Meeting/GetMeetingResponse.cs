/*
 * An envelope for a reply about one meeting: a success flag, a single MeetingData, error strings
 * and a count. FromJson parses the reply with the shared Converter settings.
 */
using QuavoNo.Models.Converters;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Meeting
{
    public class GetMeetingResponse
    {
        /// <summary>
        /// Data starts as an empty MeetingData, so code that reads it on a new instance does not
        /// meet null.
        /// </summary>
        public GetMeetingResponse()
        {
            this.Data = new MeetingData();
        }

        [JsonProperty("succeeded")]
        public bool Succeeded { get; set; }

        [JsonProperty("data")]
        public MeetingData Data { get; set; }

        [JsonProperty("errors")]
        public List<string> Errors { get; set; }

        [JsonProperty("count")]
        public long Count { get; set; }

        public static GetMeetingResponse FromJson(string json) => Converter.DeserializeObject<GetMeetingResponse>(json, Converter.Settings);
    }
}
