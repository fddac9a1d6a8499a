/*
 * Stores message Group records and adds single-value updates keyed by integer group id: blocked,
 * history cleared, notifications muted and last sync time.
 */
using System;
using QuavoNo.Models.Models.Message;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Groups
{
    public interface IGroupRepository : IBaseLiteDbRepository<Group>
    {
        bool UpdateBlocked(int groupId, bool blocked);
        bool UpdateHistoryCleared(int groupId, bool historyCleared);
        bool UpdateLastSyncDate(int groupId, DateTimeOffset dateTime);
        bool UpdateNotificationMuted(int groupId, bool notificationMuted);
    }
}
