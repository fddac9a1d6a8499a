/*
 * Data contracts of the messaging and group API, mapped to JSON names by Newtonsoft attributes.
 * MessageItemModel is what the server returns for a stored message and MessageRequest is what the
 * app sends. Both convert to the local store's Message through ToMessage, which copies fields one
 * to one, renames Message to Text and stores the message type as its number. MessageNoticeModel is
 * the body of delivery and read notices, and GroupModel with its UserGroupModel members describes
 * a group and its users.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PRILEZO.Api.Client
{
    /// <summary>
    /// The numbers are explicit because ToMessage stores (int)MessageType locally, so reordering or
    /// renumbering these members would change how stored messages read back.
    /// </summary>
    public enum MessageType { Text = 0, Image = 1, Location = 2, Attachment = 3 }

    /// <summary>Group = 0 is a named group, Chat a one-to-one conversation.</summary>
    public enum GroupType { Group = 0, Chat = 1 }

    /// <summary>
    /// Used on groups and their users, and sent in the query of UpdateUserGroupStateAsync as its
    /// member name, for example status=Pending.
    /// </summary>
    public enum Status { Active = 0, Blocked = 1, Pending = 2 }

    /// <summary>
    /// A chat message as the messaging API and the hub's "ReceiveMessage" send it.
    /// </summary>
    public partial class MessageItemModel
    {
        /// <summary>
        /// ToMessage turns this number into the local Id as text, so item 42 is stored under "42".
        /// </summary>
        [JsonProperty("messageItemId")] public int MessageItemId { get; set; }
        [JsonProperty("transactionTime")] public DateTimeOffset TransactionTime { get; set; }
        [JsonProperty("groupId")] public int GroupId { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("subName")] public string SubName { get; set; }
        /// <summary>
        /// Nullable, so a JSON null or a missing value stays null here, and ToMessage copies that
        /// null as it is.
        /// </summary>
        [JsonProperty("longitude")] public double? Longitude { get; set; }
        [JsonProperty("latitude")] public double? Latitude { get; set; }
        [JsonProperty("userId")] public string UserId { get; set; }
        [JsonProperty("physicalDeviceId")] public string PhysicalDeviceId { get; set; }
        [JsonProperty("image")] public string Image { get; set; }
        /// <summary>
        /// ToMessage carries this into the local Message's Text property.
        /// </summary>
        [JsonProperty("message")] public string Message { get; set; }
        [JsonProperty("jsonAttachment")] public string JsonAttachment { get; set; }
        [JsonProperty("messageType")] public MessageType MessageType { get; set; }

        /// <summary>The local store copy; the server's item id becomes its Id.</summary>
        public QuavoNo.Models.Models.Message.Message ToMessage() => new QuavoNo.Models.Models.Message.Message
        {
            Id = MessageItemId.ToString(),
            MessageItemId = MessageItemId,
            TransactionTime = TransactionTime,
            GroupId = GroupId,
            Name = Name,
            SubName = SubName,
            Longitude = Longitude,
            Latitude = Latitude,
            UserId = UserId,
            PhysicalDeviceId = PhysicalDeviceId,
            Image = Image,
            Text = Message,
            JsonAttachment = JsonAttachment,
            MessageType = (int)MessageType
        };
    }

    /// <summary>A message being sent; the server assigns its item id.</summary>
    public partial class MessageRequest
    {
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("groupId")] public int GroupId { get; set; }
        [JsonProperty("message")] public string Message { get; set; }
        [JsonProperty("messageType")] public MessageType MessageType { get; set; }
        /// <summary>
        /// ToMessage builds the local Id from UtcTicks, so the same instant gives the same key
        /// whatever offset it was written with; for user "u1" at 100 ticks the Id is "u1:100".
        /// </summary>
        [JsonProperty("transactionTime")] public DateTimeOffset TransactionTime { get; set; }
        [JsonProperty("userId")] public string UserId { get; set; }
        [JsonProperty("physicalDeviceId")] public string PhysicalDeviceId { get; set; }

        /// <summary>The local copy of a sent message has no server id yet, so it keys on the sender and time.</summary>
        public QuavoNo.Models.Models.Message.Message ToMessage() => new QuavoNo.Models.Models.Message.Message
        {
            Id = $"{UserId}:{TransactionTime.UtcTicks}",
            TransactionTime = TransactionTime,
            GroupId = GroupId,
            Name = Name,
            UserId = UserId,
            PhysicalDeviceId = PhysicalDeviceId,
            Text = Message,
            MessageType = (int)MessageType
        };
    }

    public partial class MessageNoticeModel
    {
        /// <summary>
        /// Identifies the message and group a notice refers to, together with a user id.
        /// </summary>
        [JsonProperty("messageItemId")] public int MessageItemId { get; set; }
        [JsonProperty("groupId")] public int GroupId { get; set; }
        [JsonProperty("userId")] public string UserId { get; set; }
    }

    public partial class GroupModel
    {
        [JsonProperty("groupId")] public int GroupId { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("iconPath")] public string IconPath { get; set; }
        [JsonProperty("iconPathB64")] public string IconPathB64 { get; set; }
        [JsonProperty("groupType")] public GroupType GroupType { get; set; }
        [JsonProperty("status")] public Status Status { get; set; }
        [JsonProperty("eventId")] public string EventId { get; set; }
        [JsonProperty("pushConnectionString")] public string PushConnectionString { get; set; }
        [JsonProperty("pushHubName")] public string PushHubName { get; set; }
        /// <summary>
        /// Nullable, so it stays null when the server sends no date.
        /// </summary>
        [JsonProperty("lastMessageDate")] public DateTimeOffset? LastMessageDate { get; set; }
        [JsonProperty("userGroups")] public ICollection<UserGroupModel> UserGroups { get; set; }
    }

    public partial class UserGroupModel
    {
        [JsonProperty("userId")] public string UserId { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("iconPath")] public string IconPath { get; set; }
        [JsonProperty("status")] public Status Status { get; set; }
        /// <summary>
        /// Nullable, so a missing or null admin flag stays distinct from false.
        /// </summary>
        [JsonProperty("admin")] public bool? Admin { get; set; }
    }
}
