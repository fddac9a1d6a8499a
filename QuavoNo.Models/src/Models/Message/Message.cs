/*
 * A chat message record with sender, device, location, an optional image and an attachment, on top
 * of BaseResponse's _id and timestamps.
 */
using QuavoNo.Models.Converters;
using Newtonsoft.Json;
using System;

namespace QuavoNo.Models.Models.Message
{
    public class Message : BaseResponse
    {
        [JsonProperty("messageItemId")]
        public int MessageItemId { get; set; }
        [JsonProperty("transactionTime")]
        public DateTimeOffset TransactionTime { get; set; }
        /// <summary>
        /// GroupId is long here but int in Group, so comparing the two widens the int.
        /// </summary>
        [JsonProperty("groupId")]
        public long GroupId { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("subName")]
        public string SubName { get; set; }
        /// <summary>
        /// Longitude, Latitude and Image are typed object, so Json.NET keeps whatever JSON shape
        /// arrives, and callers must check the type before they use it.
        /// </summary>
        [JsonProperty("longitude")]
        public object Longitude { get; set; }
        [JsonProperty("latitude")]
        public object Latitude { get; set; }
        [JsonProperty("userId")]
        public string UserId { get; set; }
        [JsonProperty("physicalDeviceId")]
        public string PhysicalDeviceId { get; set; }
        [JsonProperty("image")]
        public object Image { get; set; }
        /// <summary>
        /// The JSON key message maps to Text, because a member cannot share the name of its
        /// enclosing class.
        /// </summary>
        [JsonProperty("message")]
        public string Text { get; set; }
        [JsonProperty("jsonAttachment")]
        public string JsonAttachment { get; set; }
        /// <summary>
        /// A plain int with no enum, so its values are not checked here.
        /// </summary>
        [JsonProperty("messageType")]
        public int MessageType { get; set; }
    }
}
