/*
 * Models an attendee of one event, with contact details, title, status and tags. It is read from
 * JSON, singly or as a list, through the shared Converter settings. Implementing ITenant ties the
 * attendee to an EventId.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using QuavoNo.Models.Converters;
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models.Track;
using QuavoNo.Models.Tenant;

namespace QuavoNo.Models.Models.Attendee
{
    public class EventAttendee : BaseResponse, ITenant
    {
        /// <summary>
        /// Copies EventAttendeeId into the base Id when the object is constructed, and again
        /// whenever EventAttendeeId is set, as the JSON reader does after construction.
        /// </summary>
        public EventAttendee()
        {
            this.Id = EventAttendeeId;
        }

        public string MobileNumber { get; set; }

        private string _eventAttendeeId;

        /// <summary>
        /// One chained assignment stores the value in the backing field and in the base Id, so this
        /// setter never lets the two drift apart.
        /// </summary>
        public string EventAttendeeId { get => _eventAttendeeId; set => Id = _eventAttendeeId = value; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// This is the only member with an explicit key; the others bind by name through Json.NET's
        /// case-insensitive matching.
        /// </summary>
        [JsonProperty("ProfileImageURL")]
        public string ProfileImageUrl { get; set; }

        public string LinkedInUrl { get; set; }

        public string CompanyName { get; set; }

        public string JobTitle { get; set; }

        public UserTitle Title { get; set; }

        public string Bio { get; set; }

        public string EventId { get; set; }

        public AttendeeStatus Status { get; set; }

        public List<TrackTag> Tags { get; set; }

        /// <summary>
        /// FromJson expects a JSON array and FromSingleJson a single object; any failure surfaces
        /// as a JsonException from Converter.
        /// </summary>
        public static List<EventAttendee> FromJson(string json) => Converter.DeserializeObject<List<EventAttendee>>(json, Converter.Settings);

        public static EventAttendee FromSingleJson(string json) => Converter.DeserializeObject<EventAttendee>(json, Converter.Settings);
    }
}
