/*
 * Gives callers access to stored group records: one lookup by group id and four updates, each
 * changing a single flag or the last sync time. Every method passes the work straight to the group
 * repository and returns its result unchanged, so the class keeps no state of its own.
 */
using System;
using System.Linq.Expressions;
using QuavoNo.Models.Models.Message;
using QuavoNo.Repository.Custom;
using QuavoNo.Repository.Groups;

namespace QuavoNo.Managers.Groups
{
    public class GroupManager : IGroupManager
    {
        private readonly IGroupRepository groupRepository;

        public GroupManager(IGroupRepository groupRepository)
        {
            this.groupRepository = groupRepository;
        }

        public Group GetGroup(int groupId)
        {
            // FindOne gets a predicate that matches on GroupId. What comes back when no group
            // matches is decided by the repository.
            return groupRepository.FindOne(r => r.GroupId == groupId);
        }

        public bool UpdateBlocked(int groupId, bool blocked)
        {
            return groupRepository.UpdateBlocked(groupId, blocked);
        }

        public bool UpdateHistoryCleared(int groupId, bool historyCleared)
        {
            return groupRepository.UpdateHistoryCleared(groupId, historyCleared);
        }

        public bool UpdateLastSyncDate(int groupId, DateTimeOffset dateTime)
        {
            return groupRepository.UpdateLastSyncDate(groupId, dateTime);
        }

        public bool UpdateNotificationMuted(int groupId, bool notificationMuted)
        {
            return groupRepository.UpdateNotificationMuted(groupId, notificationMuted);
        }
    }
}
