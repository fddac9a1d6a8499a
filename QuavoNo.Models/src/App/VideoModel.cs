/*
 * Copies a Video into a display model and turns its integer Id into a string; the video's tags are
 * not carried over.
 */
using QuavoNo.Models.Models.Videos;

namespace QuavoNo.Models
{
    public class VideoModel
    {
        public VideoModel(Video video)
        {
            Id = video.Id.ToString();
            Url = video.Url;
            Description = video.Description;
            Thumbnail = video.Thumbnail;
        }

        public string Id { get; set; }
        public string Url { get; set; }
        public string Description { get; set; }
        public string Thumbnail { get; set; }
    }
}
