using System;

namespace QuavoNo.Models.Models.Message
{
    /// <summary>
    /// A chat group with per-user flags for mute, cleared history and blocking, and an optional
    /// time of last sync.
    /// </summary>
    public class Group : BaseResponse
    {
        public int GroupId { get; set; }
        public string GroupName { get; set; }
        public bool NotificationMuted { get; set; }
        public bool HistoryCleared { get; set; }
        public bool Blocked { get; set; }

        /// <summary>
        /// Null means the group has not been synced yet.
        /// </summary>
        public DateTimeOffset? LastSyncDate { get; set; }
    }
}
