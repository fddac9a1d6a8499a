/*
 * Calls to the message endpoints: a sync read, posting a message, delivery and read notices, and a
 * file check. Each overload without a token forwards with CancellationToken.None. Posts and
 * notices return the raw reply as a FileResponse whose body is already buffered in memory; callers
 * dispose it to release that stream.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace PRILEZO.Api.Client
{
    public partial class MessageClient : ClientBase, IMessageClient
    {
        public MessageClient(string baseUrl, HttpClient httpClient) : base(baseUrl, httpClient) { }

        public Task<ICollection<MessageItemModel>> GetAsync(int? groupId, DateTimeOffset? lastSyncDate) => GetAsync(groupId, lastSyncDate, CancellationToken.None);

        /// <summary>
        /// Both parameters are optional because Query drops nulls, so (3, null) requests
        /// "api/Message?groupId=3"; a sync date is sent as UTC.
        /// </summary>
        public Task<ICollection<MessageItemModel>> GetAsync(int? groupId, DateTimeOffset? lastSyncDate, CancellationToken cancellationToken) =>
            SendAsync<ICollection<MessageItemModel>>(HttpMethod.Get, "api/Message" + Query(("groupId", groupId), ("lastSyncDate", lastSyncDate)), null, cancellationToken);

        public Task<FileResponse> PostAsync(MessageRequest message) => PostAsync(message, CancellationToken.None);

        public Task<FileResponse> PostAsync(MessageRequest message, CancellationToken cancellationToken) =>
            SendForFileAsync(HttpMethod.Post, "api/Message", message, cancellationToken);

        public Task<FileResponse> PostDeliveryNoticeAsync(MessageNoticeModel message) => PostDeliveryNoticeAsync(message, CancellationToken.None);

        public Task<FileResponse> PostDeliveryNoticeAsync(MessageNoticeModel message, CancellationToken cancellationToken) =>
            SendForFileAsync(HttpMethod.Post, "api/Message/DeliveryNotice", message, cancellationToken);

        public Task<FileResponse> PostReadNoticeAsync(MessageNoticeModel message) => PostReadNoticeAsync(message, CancellationToken.None);

        public Task<FileResponse> PostReadNoticeAsync(MessageNoticeModel message, CancellationToken cancellationToken) =>
            SendForFileAsync(HttpMethod.Post, "api/Message/ReadNotice", message, cancellationToken);

        public Task<bool> GetFileAsync(string filename) => GetFileAsync(filename, CancellationToken.None);

        /// <summary>
        /// Query percent-escapes the filename, and the reply is read as a JSON boolean rather than
        /// as file content.
        /// </summary>
        public Task<bool> GetFileAsync(string filename, CancellationToken cancellationToken) =>
            SendAsync<bool>(HttpMethod.Get, "api/Message/File" + Query(("filename", filename)), null, cancellationToken);
    }
}
