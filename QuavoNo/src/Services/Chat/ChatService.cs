/*
 * Bridges a SignalR hub to an Rx stream of chat messages. Connect builds a fresh hub connection to
 * the messaging base URL and hands over to CheckConnectionAsync. That method starts the
 * connection, joins the given group through a hub call, and pushes each "ReceiveMessage" payload
 * into a subject that callers watch through NewMessageReceived. Disconnect leaves the group, stops
 * the connection and disposes that subject. Connect must run first, since the other two use the
 * connection without a null check.
 */
using System;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using PRILEZO.Api.Client;
using QuavoNo.Helpers;
using Microsoft.AppCenter.Crashes;
using Microsoft.AspNetCore.SignalR.Client;

namespace QuavoNo.Services.Chat
{
    public class ChatService : IChatService
    {
        private HubConnection _connection;
        private Subject<MessageItemModel> _newMessage;
        public ChatService()
        {
            _newMessage = new Subject<MessageItemModel>();
        }

        public IObservable<MessageItemModel> NewMessageReceived
        {
            get
            {
                // Once Disconnect has disposed the subject, a new one is made here. The hub
                // handler then feeds the new one, and subscribers of the old one get nothing
                // further.
                if (_newMessage.IsDisposed)
                {
                    return _newMessage = new Subject<MessageItemModel>();
                }

                return _newMessage;
            }
        }

        public HubConnection Connection => _connection;

        public async Task Connect(int groupId)
        {
            if (_newMessage == null)
            {
                _newMessage = new Subject<MessageItemModel>();
            }
            // Each call builds a new connection; the previous one is stopped and released first.
            if (_connection != null)
            {
                await _connection.DisposeAsync();
            }
            _connection = new HubConnectionBuilder().WithUrl($"{Helper.MessagingBaseUrl}/messageHub").Build();

            await CheckConnectionAsync(groupId);
        }
        

        public async Task CheckConnectionAsync(int groupId)
        {
            try
            {
                Console.WriteLine("CONNECTION STATE " + _connection.State);
                // An already connected hub returns at once, so neither the group join nor the
                // handler registration is repeated.
                if (_connection.State == HubConnectionState.Connected)
                {
                    return;
                }

                if (_connection.State == HubConnectionState.Connected)
                {
                    return;
                }

                try
                {
                    await _connection.StartAsync();
                }
                catch (Exception e)
                {
                    // A failed start is only reported. The InvokeAsync below then throws on the
                    // unconnected hub, and the outer catch ends the call quietly, leaving no
                    // handler registered.
                    Crashes.TrackError(e);
                }

                await _connection.InvokeAsync("OnConnectedAsync", groupId);
                _connection.On<MessageItemModel>("ReceiveMessage", message =>
                {
                    try
                    {
                        // Errors thrown by subscribers are swallowed so they never reach the hub's
                        // callback.
                        _newMessage.OnNext(message);
                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch (Exception)
            {
            }
        }        

        public async Task Disconnect(int groupId)
        {
            try
            {
                // Leaves the group and stops the connection; CheckConnectionAsync starts it again
                // when the chat shows once more.
                await _connection.InvokeAsync("OnDisconnectedAsync", groupId);
                await _connection.StopAsync();
                if (!_newMessage.IsDisposed)
                {
                    _newMessage.Dispose();
                }
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
            }
        }
    }
}
