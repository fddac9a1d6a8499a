/*
 * Holds feed posts read as a JSON array through Converter. It also holds AppStatus, a status post
 * built in code with an optional base64 image and stamped with the current UTC time.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using QuavoNo.Models.Converters;

using static QuavoNo.Models.Converters.Converter;

namespace QuavoNo.Models.Models.Feed
{
    public class AppFeed
    {
        public static List<AppFeed> FromJson(string json) => DeserializeObject<List<AppFeed>>(json, Settings);

        public string Id { get; set; }

        public string PlatformIcon { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// Counts, image sizes and coordinates are kept as strings here, so callers must parse them
        /// before doing arithmetic.
        /// </summary>
        public string Likes { get; set; }

        public string ThumbnailImageHeight { get; set; }

        public string ThumbnailImageWidth { get; set; }

        public string ThumbnailImagePath { get; set; }

        public string ImageHeight { get; set; }

        public string ImageWidth { get; set; }

        public string ImagePath { get; set; }

        public string UserImagePath { get; set; }

        public string Username { get; set; }

        public string UserFullName { get; set; }

        public string Latitude { get; set; }

        public string Longitude { get; set; }

        public string Link { get; set; }

        /// <summary>
        /// Read by IsoDateTimeConverter, so text with no zone is taken as UTC.
        /// </summary>
        public DateTime CreateDate { get; set; }

        public string Comments { get; set; }

        public DateTime Timestamp { get; set; }
    }

    public class AppStatus
    {
        /// <summary>
        /// Both constructors set CreateDate to DateTime.UtcNow, so it marks when the object was
        /// built, with Kind Utc; the image size and path stay unset.
        /// </summary>
        public AppStatus(string eventId, string statusText)
        {
            EventId = eventId;
            Text = statusText;
            CreateDate = DateTime.UtcNow;
        }

        /// <summary>
        /// Same as the text-only form, with ImageBase64 added.
        /// </summary>
        public AppStatus(string eventId, string statusText, string imageBase64)
        {
            EventId = eventId;
            Text = statusText;
            ImageBase64 = imageBase64;
            CreateDate = DateTime.UtcNow;
        }

        public string Text { get; set; }

        public string ImageHeight { get; set; }

        public string ImageWidth { get; set; }

        public string ImagePath { get; set; }

        public string ImageBase64 { get; set; }

        public string Latitude { get; set; }

        public string EventId { get; set; }

        public string Longitude { get; set; }

        public DateTime CreateDate { get; set; }
    }
}
