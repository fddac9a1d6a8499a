/*
 * A reply to a meeting status call, carrying a bare boolean in data together with success and
 * error fields, parsed with the shared Converter settings.
 */
using QuavoNo.Models.Converters;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Meeting
{
    public class MeetingStatusResponse
    {
        /// <summary>
        /// This constructor sets nothing, so Errors stays null unless the JSON supplies it.
        /// </summary>
        public MeetingStatusResponse()
        {
        }

        [JsonProperty("succeeded")]
        public bool Succeeded { get; set; }

        [JsonProperty("data")]
        public bool Data { get; set; }

        [JsonProperty("errors")]
        public List<string> Errors { get; set; }

        public static MeetingStatusResponse FromJson(string json) => Converter.DeserializeObject<MeetingStatusResponse>(json, Converter.Settings);
    }
}
