/*
 * Response envelope holding a success flag, one customization and an error list. It is read
 * through Converter, so malformed JSON throws a JsonException.
 */
using QuavoNo.Models.Converters;
using Newtonsoft.Json;
using System.Collections.Generic;
using static QuavoNo.Models.Converters.Converter;

namespace QuavoNo.Models.Models.Attendee
{
    public class EventAttendeeCustomizationResponse
    {
        /// <summary>
        /// If the 'succeeded' field is missing, this stays false, the bool default.
        /// </summary>
        [JsonProperty("succeeded")]
        public bool Succeeded { get; set; }

        [JsonProperty("data")]
        public EventAttendeeCustomization Data { get; set; }

        [JsonProperty("errors")]
        public List<string> Errors { get; set; }

        public static EventAttendeeCustomizationResponse FromJson(string json) => DeserializeObject<EventAttendeeCustomizationResponse>(json, Settings);
    }
}
