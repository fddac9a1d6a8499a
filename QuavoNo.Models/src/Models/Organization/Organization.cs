using QuavoNo.Models.Models.Track;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Organization
{
    /// <summary>
    /// A sponsor or exhibitor of an event, with its media lists kept as raw JSON text.
    /// </summary>
    public class Organization : Base.CustomBaseModel
    {
        public string OrganizationId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Logo { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public string MobileNumber { get; set; }
        public string SocialMediaJson { get; set; }
        public int? OrderIndex { get; set; }
        public List<TrackTag> Tags { get; set; } = new List<TrackTag>();
    }
}
