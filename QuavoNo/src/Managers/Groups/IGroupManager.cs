/*
 * Declares per-group state updates keyed by an integer group ID (last sync time, blocked, muted
 * notifications, cleared history), each returning a bool, plus group lookup.
 */
using QuavoNo.Models.Models.Message;
using System;

namespace QuavoNo.Managers.Groups
{
    public interface IGroupManager
    {
        bool UpdateLastSyncDate(int groupId, DateTimeOffset dateTime);
        bool UpdateBlocked(int groupId, bool blocked);
        bool UpdateNotificationMuted(int groupId, bool notificationMuted);
        bool UpdateHistoryCleared(int groupId, bool historyCleared);
        Group GetGroup(int groupId);
    }
}
