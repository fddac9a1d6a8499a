/*
 * Pairs an attendee id with a list of event category ids, so the singular key 'EventCategoryId'
 * must hold a JSON array.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Attendee
{
    public class PushNotificationCategory
    {
        [JsonProperty("EventAttendeeId")]
        public string EventAttendeeId { get; set; }

        [JsonProperty("EventCategoryId")]
        public List<string> EventCategoryId { get; set; }
    }
}
