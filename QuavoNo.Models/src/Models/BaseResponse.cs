/*
 * Id and timestamp fields shared by many records. Id is read from and written to the JSON key _id
 * by Json.NET.
 */
using Newtonsoft.Json;
using System;

namespace QuavoNo.Models.Models
{
    public class BaseResponse
    {
        [JsonProperty("_id")]
        public string Id { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public DateTimeOffset UpdatedDateTime { get; set; }
        /// <summary>
        /// This is the only nullable timestamp here, so an absent expiry stays null.
        /// </summary>
        public DateTimeOffset? ExpireDateTime { get; set; }
    }
}
