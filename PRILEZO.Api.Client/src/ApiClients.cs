namespace PRILEZO.Api.Client
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.2.5.0 (NJsonSchema v10.1.7.0 (Newtonsoft.Json v12.0.0.0))")]
    public interface IMessageClient
    {
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<MessageItemModel>> GetAsync(int? groupId, System.DateTimeOffset? lastSyncDate);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<MessageItemModel>> GetAsync(int? groupId, System.DateTimeOffset? lastSyncDate, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<FileResponse> PostAsync(MessageRequest message);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<FileResponse> PostAsync(MessageRequest message, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<FileResponse> PostDeliveryNoticeAsync(MessageNoticeModel message);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<FileResponse> PostDeliveryNoticeAsync(MessageNoticeModel message, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<FileResponse> PostReadNoticeAsync(MessageNoticeModel message);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<FileResponse> PostReadNoticeAsync(MessageNoticeModel message, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<bool> GetFileAsync(string filename);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<bool> GetFileAsync(string filename, System.Threading.CancellationToken cancellationToken);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.2.5.0 (NJsonSchema v10.1.7.0 (Newtonsoft.Json v12.0.0.0))")]
    public interface IPushNotificationClient
    {
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<FileResponse> PostSendAsync(string message, string groupId);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<FileResponse> PostSendAsync(string message, string groupId, System.Threading.CancellationToken cancellationToken);
    }
}
