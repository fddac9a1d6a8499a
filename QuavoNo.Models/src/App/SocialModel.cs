using System;
using QuavoNo.Models.Models.Feed;

namespace QuavoNo.Models
{
    /// <summary>
    /// A post of the event's social feed; the picture is the poster's, the large image the post's.
    /// </summary>
    public class SocialModel : BaseListModel
    {
        public SocialModel(AppFeed feed)
        {
            Id = feed.Id;
            Text = feed.Text;
            Date = feed.CreateDate;
            SetName(feed.UserFullName, feed.UserImagePath);
            LargeImageUrl = feed.ImagePath;
            PostThumbnailUrl = feed.ThumbnailImagePath;
        }

        public string Id { get; set; }
        public string Text { get; set; }
        public DateTime Date { get; set; }
        public string PostThumbnailUrl { get; set; }
    }
}
