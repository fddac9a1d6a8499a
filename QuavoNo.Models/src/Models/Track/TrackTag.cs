/*
 * A named tag that is attached to schedule sessions.
 */
namespace QuavoNo.Models.Models.Track
{
    public class TrackTag
    {
        public string TrackTagId { get; set; }
        public string Name { get; set; }
    }
}
