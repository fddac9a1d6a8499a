/*
 * A reply to a meeting create call in which data is a bare boolean and not a record. FromJson
 * parses it with the shared Converter settings.
 */
using QuavoNo.Models.Converters;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Meeting
{
    public class MeetingCreateResponse
    {
        [JsonProperty("succeeded")]
        public bool Succeeded { get; set; }

        /// <summary>
        /// Check Succeeded and Errors as well; this flag alone does not say why a call failed.
        /// </summary>
        [JsonProperty("data")]
        public bool Data { get; set; }

        [JsonProperty("errors")]
        public List<string> Errors { get; set; }

        public static MeetingCreateResponse FromJson(string json) => Converter.DeserializeObject<MeetingCreateResponse>(json, Converter.Settings);
    }
}
