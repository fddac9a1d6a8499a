using QuavoNo.Models.Models.Track;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Page
{
    /// <summary>
    /// An additional content page of an event; Description holds its HTML.
    /// </summary>
    public class Page
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int? OrderIndex { get; set; }
        public List<TrackTag> Tags { get; set; } = new List<TrackTag>();
    }
}
