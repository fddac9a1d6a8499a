/*
 * A rating that a device gives to a page, with a time and a comment. The constructor fills every
 * field except Id and UserId.
 */
using QuavoNo.Models.Enums;
using System;

namespace QuavoNo.Models.Models.Page
{
    public class PageRating
    {
        /// <summary>
        /// There is no parameterless constructor, so every instance has to be given these seven
        /// values at creation.
        /// </summary>
        public PageRating(int rating, string eventId, DateTime transactionTime, PageType pageType, string pageId, string deviceId, string text)
        {
            this.Rating = rating;
            this.EventId = eventId;
            this.TransactionTime = transactionTime;
            this.Page = pageType;
            this.PageId = pageId;
            this.DeviceId = deviceId;
            this.Text = text;
        }

        /// <summary>
        /// Id and UserId are not set by the constructor and stay null until a caller assigns them.
        /// </summary>
        public string Id { get; set; }
        public int Rating { get; set; }
        public string EventId { get; set; }
        public DateTime TransactionTime { get; set; }
        public PageType Page { get; set; }
        public string PageId { get; set; }
        public string DeviceId { get; set; }
        public string UserId { get; set; }
        public string Text { get; set; }
    }
}
