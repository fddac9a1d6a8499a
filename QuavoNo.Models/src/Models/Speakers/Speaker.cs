using QuavoNo.Models.Models.Track;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Speakers
{
    /// <summary>
    /// A speaker of an event, with the sessions they speak at and media lists kept as raw JSON text.
    /// </summary>
    public class Speaker : Base.CustomBaseModel
    {
        public string SpeakerId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string JobTitle { get; set; }
        public string Organisation { get; set; }
        public string Bio { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public string MobileNumber { get; set; }
        public string ProfileImageUrl { get; set; }
        public string SocialMediaJson { get; set; }
        public int? OrderIndex { get; set; }
        public List<TrackTag> Tags { get; set; } = new List<TrackTag>();
        public List<Schedule.Schedule> Sessions { get; set; } = new List<Schedule.Schedule>();
    }
}
