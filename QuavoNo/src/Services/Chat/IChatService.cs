/*
 * Declares a SignalR chat connection per integer group with connect, disconnect and connection
 * checks, and received messages pushed through an observable.
 */
using PRILEZO.Api.Client;
using Microsoft.AspNetCore.SignalR.Client;
using System;
using System.Threading.Tasks;

namespace QuavoNo.Services.Chat
{
    public interface IChatService
    {
        IObservable<MessageItemModel> NewMessageReceived { get; }
        HubConnection Connection { get; }
        Task Connect(int groupId);
        Task Disconnect(int groupId);
        Task CheckConnectionAsync(int groupId);
    }
}
