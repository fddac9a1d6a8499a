/*
 * Registration result holding the attendee status and id, read through Converter; a missing status
 * reads as 0, which is Pending.
 */
using Newtonsoft.Json;
using QuavoNo.Models.Converters;
using QuavoNo.Models.Enums;
using static QuavoNo.Models.Converters.Converter;

namespace QuavoNo.Models.Models.Events
{
    public class EventRegisterResponse
    {
        public AttendeeStatus AttendeeStatus { get; set; }
        public string EventAttendeeId { get; set; }

        public static EventRegisterResponse FromJson(string json) => DeserializeObject<EventRegisterResponse>(json, Settings);
    }
}
