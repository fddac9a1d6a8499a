using QuavoNo.Models.Models.Track;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Videos
{
    /// <summary>
    /// A video link with its thumbnail and track tags.
    /// </summary>
    public class Video
    {
        public int Id { get; set; }
        public string Url { get; set; }
        public string Description { get; set; }
        public string Thumbnail { get; set; }
        public List<TrackTag> Tags { get; set; }
    }
}
