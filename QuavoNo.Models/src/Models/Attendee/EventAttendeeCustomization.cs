/*
 * Carries an attendee's contact details and personal media lists under camelCase JSON keys. Photos
 * and PDFs share the Document shape, while videos use Video.
 */
using QuavoNo.Models.Converters;
using QuavoNo.Models.Models.Documents;
using QuavoNo.Models.Models.Videos;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Attendee
{
    public class EventAttendeeCustomization
    {
        [JsonProperty("eventAttendeeId")]
        public string EventAttendeeId { get; set; }

        [JsonProperty("attendeeId")]
        public string AttendeeId { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }
        
        [JsonProperty("lastName")]
        public string LastName { get; set; }
        
        [JsonProperty("email")]
        public string Email { get; set; }
        
        [JsonProperty("contactNumber")]
        public string ContactNumber { get; set; }
        
        /// <summary>
        /// Photos and Pdfs both deserialize into Document, so each entry has an int Id, a name, a
        /// description, a url and tags.
        /// </summary>
        [JsonProperty("photos")]
        public List<Document> Photos { get; set; }
        
        [JsonProperty("pdfs")]
        public List<Document> Pdfs { get; set; }
        
        [JsonProperty("videos")]
        public List<Video> Videos { get; set; }
    }
}
