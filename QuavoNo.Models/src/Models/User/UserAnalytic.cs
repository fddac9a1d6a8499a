/*
 * An analytics record of one page visit with device details and an optional location.
 */
using QuavoNo.Models.Enums;
using System;

namespace QuavoNo.Models.Models.User
{
    public class UserAnalytic
    {
        /// <summary>
        /// Defaults to the value App unless a caller sets another.
        /// </summary>
        public string Platform { get; set; } = "App";

        public string EventId { get; set; }

        public DateTime TransactionTime { get; set; }

        public PageType Page { get; set; }

        public string Make { get; set; }
        public string Model { get; set; }
        public string Os { get; set; }
        public string OsVersion { get; set; }
        /// <summary>
        /// Nullable, so a visit with no location keeps null rather than zero.
        /// </summary>
        public double? Longitude { get; set; }
        public double? Latitude { get; set; }

        public string PageId { get; set; }
    }
}
