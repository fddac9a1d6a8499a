/*
 * Typed calls to the group endpoints, each made as a single request through ClientBase. Only
 * GetGroupAsync puts its value in the path. The other reads, the state update and the delete pass
 * their values through Query. PostAsync sends the whole group as the JSON body and reads a group
 * back.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace PRILEZO.Api.Client
{
    public partial interface IGroupClient
    {
        Task<GroupModel> PostAsync(GroupModel group, CancellationToken cancellationToken = default);

        Task<GroupModel> GetGroupAsync(int groupId, CancellationToken cancellationToken = default);

        Task<ICollection<GroupModel>> GetUserGroupsAsync(string userId, CancellationToken cancellationToken = default);

        Task<ICollection<UserGroupModel>> GetGroupUsersAsync(int groupId, CancellationToken cancellationToken = default);

        Task<bool> UpdateUserGroupStateAsync(int groupId, string userId, Status status, CancellationToken cancellationToken = default);

        Task<bool> DeleteAsync(int groupId, CancellationToken cancellationToken = default);
    }

    public partial class GroupClient : ClientBase, IGroupClient
    {
        public GroupClient(string baseUrl, HttpClient httpClient) : base(baseUrl, httpClient) { }

        public Task<GroupModel> PostAsync(GroupModel group, CancellationToken cancellationToken = default) =>
            SendAsync<GroupModel>(HttpMethod.Post, "api/Group", group, cancellationToken);

        public Task<GroupModel> GetGroupAsync(int groupId, CancellationToken cancellationToken = default) =>
            SendAsync<GroupModel>(HttpMethod.Get, "api/Group/" + groupId, null, cancellationToken);

        /// <summary>
        /// A null userId is dropped by Query, leaving the bare route with a trailing "?".
        /// </summary>
        public Task<ICollection<GroupModel>> GetUserGroupsAsync(string userId, CancellationToken cancellationToken = default) =>
            SendAsync<ICollection<GroupModel>>(HttpMethod.Get, "api/Group/UserGroups" + Query(("userId", userId)), null, cancellationToken);

        public Task<ICollection<UserGroupModel>> GetGroupUsersAsync(int groupId, CancellationToken cancellationToken = default) =>
            SendAsync<ICollection<UserGroupModel>>(HttpMethod.Get, "api/Group/GroupUsers" + Query(("groupId", groupId)), null, cancellationToken);

        /// <summary>
        /// Status goes out by member name, so groupId 7, user "u1" and Status.Blocked give
        /// "?groupId=7&amp;userId=u1&amp;status=Blocked"; the reply body is read as a JSON boolean.
        /// </summary>
        public Task<bool> UpdateUserGroupStateAsync(int groupId, string userId, Status status, CancellationToken cancellationToken = default) =>
            SendAsync<bool>(HttpMethod.Put, "api/Group/UserGroupState" + Query(("groupId", groupId), ("userId", userId), ("status", status)), null, cancellationToken);

        /// <summary>
        /// Unlike GetGroupAsync, the id travels as a query parameter, giving "api/Group?groupId=7".
        /// </summary>
        public Task<bool> DeleteAsync(int groupId, CancellationToken cancellationToken = default) =>
            SendAsync<bool>(HttpMethod.Delete, "api/Group" + Query(("groupId", groupId)), null, cancellationToken);
    }
}
