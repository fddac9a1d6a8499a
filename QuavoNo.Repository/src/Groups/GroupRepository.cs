/*
 * Keeps per-group settings keyed by the integer group id: blocked, notification muted, history
 * cleared and last sync date. Each setter loads the stored group through GetGroup and, on update,
 * changes only its own field, so the other settings survive. When no group is found, it creates
 * one whose Id is the group id as text and whose other boolean flags are false.
 */
using System;
using QuavoNo.Models.Models.Message;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Groups
{
    public class GroupRepository : BaseLiteDbRepository<Group>, IGroupRepository
    {
        public bool UpdateBlocked(int groupId, bool blocked)
        {
            var group = GetGroup(groupId);

            if(group == null)
            {
                // Example: groupId 42 with blocked true creates Id "42", Blocked true,
                // NotificationMuted and HistoryCleared false, and LastSyncDate not set.
                return Create(new Group() { GroupId = groupId, Id=groupId.ToString(), Blocked = blocked, NotificationMuted = false, HistoryCleared=false });
            }

            group.Blocked = blocked;
            return Update(group);
        }

        public bool UpdateHistoryCleared(int groupId, bool historyCleared)
        {
            var group = GetGroup(groupId);

            if(group == null)
            {
                return Create(new Group() { GroupId = groupId, Id=groupId.ToString(), HistoryCleared = historyCleared, NotificationMuted = false, Blocked = false});
            }

            group.HistoryCleared = historyCleared;
            return Update(group);
        }

        /// <summary>
        /// The create path here sets LastSyncDate and sets all three boolean flags to false.
        /// </summary>
        public bool UpdateLastSyncDate(int groupId, DateTimeOffset dateTime)
        {
            var group = GetGroup(groupId);

            if(group == null)
            {
                return Create(new Group() { GroupId = groupId, Id=groupId.ToString(), LastSyncDate = dateTime, HistoryCleared = false, Blocked = false, NotificationMuted = false });
            }

            group.LastSyncDate = dateTime;
            return Update(group);
        }

        public bool UpdateNotificationMuted(int groupId, bool notificationMuted)
        {
            var group = GetGroup(groupId);

            if(group == null)
            {
                return Create(new Group() { GroupId = groupId, Id=groupId.ToString(), NotificationMuted = notificationMuted, Blocked = false, HistoryCleared =false });
            }

            group.NotificationMuted = notificationMuted;
            return Update(group);
        }

        /// <summary>
        /// The setters treat a null result as no stored group and create one instead of updating.
        /// </summary>
        private Group GetGroup(int groupId)
        {
            return FindOne(r => r.GroupId == groupId);
        }
    }
}
