/*
 * Runs a chat screen for one group. It loads the group's stored messages, fetches newer ones from
 * the server, keeps a live hub connection for incoming messages and sends new ones.
 * InitializeAsync accepts push-notification data, an existing attendee-group pair or an attendee
 * to start a one-to-one chat with, and resolves each into eventAttendeeGroupModel, which most
 * other methods read for the current attendee and group ids. Messages are added to Collection on
 * the main thread and saved through the message manager, while the last sync date and the blocked
 * and muted flags are kept through the group manager. A popup built from MessageOptions sends
 * clear, mute, block and delete actions back into this view model.
 */
using AsyncAwaitBestPractices;
using AsyncAwaitBestPractices.MVVM;
using PRILEZO.Api.Client;
using QuavoNo.Enums;
using QuavoNo.Exceptions;
using QuavoNo.Helpers;
using QuavoNo.Managers.Groups;
using QuavoNo.Managers.Messages;
using QuavoNo.Models;
using QuavoNo.Models.Models.Attendee;
using QuavoNo.Services.Attendee;
using QuavoNo.Services.Chat;
using QuavoNo.Services.EventsManagement;
using QuavoNo.ViewModels.Base;
using QuavoNo.Views.PopUp;
using MvvmHelpers;
using ReactiveUI.Fody.Helpers;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Sharpnado.Tasks;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.StateSquid;
using StateSquid = Xamarin.Forms.StateSquid;

namespace QuavoNo.ViewModels.Messages
{
    /// <summary>
    /// The appearing and disappearing hooks open and close the chat hub connection for the current
    /// group and start and stop the connection-check timer.
    /// </summary>
    public class MessagesDetailsViewModel : BaseListViewModelBase<MessageModel>, IHandleViewDisappearing, IHandleViewAppearing
    {

        #region Fields

        private readonly IEventDispatcher eventDispatcher;
        private readonly IMessageClient messageClient;
        private readonly IMessageManager messageManager;
        private readonly IChatService chatService;
        private readonly IGroupClient groupClient;
        private readonly IEventAttendeeService eventAttendeeService;
        private readonly IGroupManager groupManager;

        #endregion

        #region Properties

        [Reactive]
        public string Text { get; set; }

        [Reactive]
        public string ImageUrl { get; set; }

        [Reactive]
        public bool IsImage { get; set; }

        [Reactive]
        public string Initials { get; set; }


        [Reactive]
        public string GroupName { get; set; }

        [Reactive]
        public bool IsAdmin { get; set; }

        [Reactive]
        public bool Blocked { get; set; }

        [Reactive]
        public bool NotificationMuted { get; set; }
        [Reactive]
        public string Connection { get; set; }
        /// <summary>
        /// Holds the signed-in attendee and the open group. The constructor gives it an empty
        /// model, and InitializeAsync or InitializeData replaces it before loading goes on.
        /// </summary>
        private EventAttendeeGroupModel eventAttendeeGroupModel { get; set; }

        /// <summary>
        /// Rebuilt each time the menu opens, so titles and icons match the current muted, blocked
        /// and admin flags.
        /// </summary>
        [Reactive]
        public ObservableCollection<MessageOptionTypeModel> MessageOptions { get; set; }

        /// <summary>
        /// Shared by the two view hooks and the timer in OnViewAppearingAsync. Setting it to false
        /// ends the timer on its next tick.
        /// </summary>
        private bool continueTimer { get; set; } = true;
        #endregion
        #region Constructor

        public MessagesDetailsViewModel(IEventDispatcher eventDispatcher, IMessageClient messageClient, IMessageManager messageManager, IChatService chatService, IGroupClient groupClient, IEventAttendeeService eventAttendeeService, IGroupManager groupManager)
        {
            Text = string.Empty;
            Collection = new ObservableCollection<MessageModel>();
            this.eventDispatcher = eventDispatcher;
            this.messageClient = messageClient;
            this.messageManager = messageManager;
            this.chatService = chatService;
            this.groupClient = groupClient;
            this.eventAttendeeService = eventAttendeeService;
            this.groupManager = groupManager;
            eventAttendeeGroupModel = new EventAttendeeGroupModel();
            ImageUrl = string.Empty;
            GroupName = string.Empty;
            Initials = string.Empty;
            IsImage = true;
            MessageOptions = new ObservableCollection<MessageOptionTypeModel>();
            // Handles messages pushed by the chat hub for as long as this view model lives, and
            // only one subscription is made, here in the constructor.
            chatService.NewMessageReceived.Subscribe(async message =>
            {
                // Messages from the current attendee are skipped because SendMessageToAPI has
                // already added and saved them locally, so taking them here would show them twice.
                if (message.UserId.Equals(eventAttendeeGroupModel.EventAttendee.EventAttendeeId))
                {
                    return;
                }
                messageManager.SaveMessage(message.ToMessage());
                await MainThread.InvokeOnMainThreadAsync(new System.Action(() =>
                {
                    // Incoming messages pass true as the last argument, while messages built in
                    // SendMessageToAPI pass false.
                    var messageModel = new MessageModel(message.ToMessage(), eventAttendeeGroupModel.EventAttendee.EventAttendeeId, true);
                    if (Collection.Any())
                    {
                        Collection.Add(messageModel);
                    }
                    else
                    {
                        Collection = null;
                        Collection = new ObservableCollection<MessageModel>();
                        Collection.Add(messageModel);
                    }

                    // Leaves the Empty or Loading state so that the list shows once it holds a
                    // message.
                    State = StateSquid.State.None;
                }));
                // Moving the sync date to now means the next DownloadPreviousMessages call asks
                // only for messages after this one, which is already stored.
                groupManager.UpdateLastSyncDate(eventAttendeeGroupModel.Group.GroupId, DateTimeOffset.Now);
                try
                {
                    eventDispatcher.EmitEvent("NEWMESSAGEADDED", null);
                }
                catch (Exception)
                {

                }
            });
        }

        #endregion
        public override string PageAnalytics => "Messages Details View";

        #region Commands

        /// <summary>
        /// Each read of the property builds a new command. Empty or null Text does nothing.
        /// </summary>
        public ICommand SendMessageCommand
        {
            get
            {
                return new MvvmHelpers.Commands.Command(() =>
                {
                    if (!string.IsNullOrEmpty(Text))
                    {
                        // The request is built from Text before SendMessageToAPI reaches its first
                        // await, so clearing Text on the next line does not blank the message
                        // being sent. Failures escaping the method go to crash tracking.
                        SendMessageToAPI().FireAndForget((exception) => Microsoft.AppCenter.Crashes.Crashes.TrackError(exception));
                        Text = string.Empty;
                        eventDispatcher.EmitEvent("NEWMESSAGEADDED", null);
                    }
                });
            }
        }

        /// <summary>
        /// Opens the options popup, which binds to this view model and its MessageOptions.
        /// </summary>
        public IAsyncCommand OpenMessageOptionsCommand { get { return new AsyncCommand(async () => await OpenMessageMenu()); } }

        /// <summary>
        /// Receives the tapped option from the popup. Exceptions that escape are sent to crash
        /// tracking.
        /// </summary>
        public IAsyncCommand<MessageOptionTypeModel> SelectMessageMenuOptionCommand { get { return new AsyncCommand<MessageOptionTypeModel>(async (messageOptionType) => await SelectMenuOption(messageOptionType), onException: ex => Microsoft.AppCenter.Crashes.Crashes.TrackError(ex)); } }

        #endregion

        #region Methods
        /// <summary>
        /// Builds the request from the current attendee, group and Text, adds it to the list on the
        /// main thread, stores it and then posts it. Any exception, including one from the post,
        /// opens the general error popup.
        /// </summary>
        private async Task SendMessageToAPI()
        {
            MessageRequest message;
            try
            {
                // The sender name is the attendee's full name, and the time is the local send time
                // with its offset.
                message = new MessageRequest
                {
                    Name = new AttendeeModel(eventAttendeeGroupModel.EventAttendee).FullName,
                    GroupId = eventAttendeeGroupModel.Group.GroupId,
                    Message = Text,
                    MessageType = default(MessageType),
                    TransactionTime = DateTimeOffset.Now,
                    UserId = eventAttendeeGroupModel.EventAttendee.EventAttendeeId,
                    PhysicalDeviceId = AppSettings.DeviceId
                };

                // The message is shown and saved locally before the post. If the post throws, the
                // local copy stays in the list and the store, and the user is told it failed.
                await MainThread.InvokeOnMainThreadAsync(new System.Action(() =>
                {
                    // When the list already holds messages, the new one is appended. When it is
                    // empty, a fresh collection holding only this message takes its place.
                    if (this.Collection.Any())
                    {
                        this.Collection.Add(new MessageModel(message.ToMessage(), eventAttendeeGroupModel.EventAttendee.EventAttendeeId, false));

                    }
                    else
                    {
                        Collection = null;
                        Collection = new ObservableCollection<MessageModel>();
                        Collection.Add(new MessageModel(message.ToMessage(), eventAttendeeGroupModel.EventAttendee.EventAttendeeId, false));
                    }

                    this.State = StateSquid.State.None;


                }));
                messageManager.SaveMessage(message.ToMessage());
                await messageClient.PostAsync(message);
            }
            catch (Exception ex)
            {
                await Device.InvokeOnMainThreadAsync(() => OpenGenericPopupModal(ex, GeneralExceptionMessage, ModalType.Error));
            }
        }

        /// <summary>
        /// Does nothing while State is Loading, since the group and attendee may not be set yet.
        /// </summary>
        private async Task OpenMessageMenu()
        {
            if (State != StateSquid.State.Loading)
            {
                this.MessageOptions = new ObservableCollection<MessageOptionTypeModel>();
                // Group-type groups are labelled Delete Group, and any other type is labelled
                // Delete Chat.
                string deleteMessage = eventAttendeeGroupModel.Group.GroupType == GroupType.Group ? "Delete Group" : "Delete Chat";
                this.MessageOptions.Add(new MessageOptionTypeModel() { Icon = "\uf2da", Title = "Clear History", MessageOptionType = eMessageOptionType.ClearHistory });
                this.MessageOptions.Add(new MessageOptionTypeModel() { Icon = NotificationMuted ? "\uf57f" : "\uf581", Title = NotificationMuted ? "Enable Notifications" : "Mute Notifications", MessageOptionType = eMessageOptionType.MuteNotification });
                // IsAdmin is filled in the background by FindGroupAdmin after loading, so the
                // delete option appears only once that check has found the attendee to be an
                // admin.
                if (IsAdmin)
                {
                    this.MessageOptions.Add(new MessageOptionTypeModel() { Icon = "\u7f79", Title = deleteMessage, MessageOptionType = eMessageOptionType.DeleteChat });
                }
                this.MessageOptions.Add(new MessageOptionTypeModel() { Icon = "\uf0ad", Title = Blocked ? "Unblock" : "Block", MessageOptionType = eMessageOptionType.Block });
                // The popup takes this view model as its binding context, so choosing an item runs
                // SelectMessageMenuOptionCommand with that item.
                await PopupNavigation.Instance.PushAsync(new PopupMessageOptionsView() { BindingContext = this }, true);
            }
        }

        /// <summary>
        /// Runs the chosen action and then closes the popup. If an action throws, the error is
        /// tracked and PopAsync is skipped, which leaves the popup open.
        /// </summary>
        private async Task SelectMenuOption(MessageOptionTypeModel messageOptionType)
        {
            try
            {
                switch (messageOptionType.MessageOptionType)
                {
                    case eMessageOptionType.ClearHistory:
                        this.ClearHistory();
                        break;
                    case eMessageOptionType.DeleteChat:
                        await this.DeleteGroup();
                        break;
                    case eMessageOptionType.MuteNotification:
                        await this.PushNotificationSubscription(messageOptionType);
                        break;
                    case eMessageOptionType.Block:
                        await this.BlockGroup();
                        break;
                    default:
                        break;
                }
                await PopupNavigation.Instance.PopAsync(true);
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
            }
        }
        /// <summary>
        /// Asks the server for the group's members and sets IsAdmin only if the current attendee is
        /// listed with Admin set to true. On failure an error popup opens and IsAdmin keeps its
        /// value.
        /// </summary>
        private async Task FindGroupAdmin()
        {
            try
            {
                var result = await groupClient.GetGroupUsersAsync(eventAttendeeGroupModel.Group.GroupId);
                IsAdmin = result.Any(r => r.UserId.Equals(eventAttendeeGroupModel.EventAttendee.EventAttendeeId) && r.Admin == true);
            }
            catch (Exception e)
            {
                await OpenGenericPopupModal(e, null, ModalType.Error);
            }
        }
        /// <summary>
        /// Runs through TaskMonitor, so the caller goes on at once. It only clears local data. If
        /// RemoveMessages returns false, the list, the state and the group flags are left as they
        /// are.
        /// </summary>
        private void ClearHistory()
        {
            TaskMonitor.Create(() =>
            {
                if (messageManager.RemoveMessages(eventAttendeeGroupModel.Group.GroupId))
                {
                    this.Collection.Clear();
                    // The list was just cleared, so this always sets Empty.
                    this.State = !this.Collection.Any() ? StateSquid.State.Empty : StateSquid.State.None;
                    // Marks the history as cleared and moves the sync date to now, so the next
                    // download asks only for messages newer than the clear instead of bringing the
                    // removed ones back.
                    groupManager.UpdateHistoryCleared(eventAttendeeGroupModel.Group.GroupId, true);
                    groupManager.UpdateLastSyncDate(eventAttendeeGroupModel.Group.GroupId, DateTimeOffset.Now);
                }
                return Task.FromResult(true);
            });
        }
        /// <summary>
        /// Unblocking needs no confirmation, but blocking asks first. The server state changes
        /// through UpdateUserGroupStateAsync, and the attendee's push tag is set again on unblock
        /// and removed on block.
        /// </summary>
        private async Task BlockGroup()
        {
            if (Blocked)
            {
                // No try block wraps the unblock call, so an exception here reaches the catch in
                // SelectMenuOption.
                if (await groupClient.UpdateUserGroupStateAsync(eventAttendeeGroupModel.Group.GroupId, eventAttendeeGroupModel.EventAttendee.EventAttendeeId, Status.Active))
                {
                    this.Blocked = false;
                    await OpenGenericPopupModal(null, "Group has been unblocked succesfully", ModalType.Success);
                    await Helper.SetPushNotificationTagAsync(eventAttendeeGroupModel.EventAttendee.EventAttendeeId);
                    CloseCommand.Execute(null);
                    CloseCommand.Execute(null);
                }
            }
            else
            {
                // If the user declines, only the close command runs and Blocked stays as it was.
                if (await OpenGenericPopupWithConfirmation("Hi!", "You are about to block this chat. Are you sure you want to continue?"))
                {
                    try
                    {
                        if (await groupClient.UpdateUserGroupStateAsync(eventAttendeeGroupModel.Group.GroupId, eventAttendeeGroupModel.EventAttendee.EventAttendeeId, Status.Blocked))
                        {
                            await this.OpenGenericPopupModal(null, "Group has been blocked succesfully", ModalType.Success);
                            this.Blocked = true;
                            await Helper.RemovePushNotificationTagAsync(eventAttendeeGroupModel.EventAttendee.EventAttendeeId);
                            CloseCommand.Execute(null);
                            CloseCommand.Execute(null);

                        }
                    }
                    catch (Exception e)
                    {
                        await OpenGenericPopupModal(e, null, ModalType.Error);
                    }

                }
                else
                {
                    CloseCommand.Execute(null);
                }
            }
            // Runs on every path, including decline or a server reply of false, so the stored
            // blocked flag always matches the Blocked property afterward.
            groupManager.UpdateBlocked(eventAttendeeGroupModel.Group.GroupId, Blocked);
        }
        /// <summary>
        /// Asks for confirmation, deletes the group on the server and, if the server returns true,
        /// leaves the chat screens for the message list.
        /// </summary>
        private async Task DeleteGroup()
        {
            if (await OpenGenericPopupWithConfirmation("Hi!", "You are about to delete this chat. Are you sure you want to continue?"))
            {
                try
                {
                    // ConfigureAwait(false) lets the continuation run off the UI thread, which is
                    // why the navigation below is sent to the main thread.
                    if (await groupClient.DeleteAsync(eventAttendeeGroupModel.Group.GroupId).ConfigureAwait(false))
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            // Removes this page and any create-group pages from the stack before
                            // going to the list, so Back cannot return to the deleted chat.
                            NavigationService.RemoveCurrentPageFromStackAsync<MessagesDetailsViewModel>(false);
                            NavigationService.RemoveCurrentPageFromStackAsync<MessagesCreateGroupViewModel>(false);
                            NavigationService.RemoveCurrentPageFromStackAsync<MessagesCreateGroupStepTwoViewModel>(false);
                            await Helper.RemovePushNotificationTagAsync(eventAttendeeGroupModel.EventAttendee.EventAttendeeId);
                            await NavigationService.NavigateToAsync<MessagesListViewModel>();
                            // Raised after navigation so that listeners of this event can refresh
                            // their group lists.
                            eventDispatcher.EmitEvent("NEWGROUPCREATED", null);
                        });
                    }
                }
                catch (Exception e)
                {
                    await OpenGenericPopupModal(e, null, ModalType.Error);
                }
            }
            else
            {
                CloseCommand.Execute(null);
            }
        }
        /// <summary>
        /// Fetches server messages for the group since lastSyncDate, sent as UTC, stores the ones
        /// it keeps and moves the sync date to now. On any exception it returns null and leaves the
        /// sync date as it was.
        /// </summary>
        private async Task<List<Models.Models.Message.Message>> DownloadPreviousMessages(DateTimeOffset lastSyncDate, bool previousMessage = true)
        {
            try
            {

                List<Models.Models.Message.Message> messages = new List<Models.Models.Message.Message>();

                var previousMessageItems = await messageClient.GetAsync(eventAttendeeGroupModel.Group.GroupId, lastSyncDate.UtcDateTime);
                if (previousMessageItems.AnyOrNull())
                {
                    foreach (var previousMessageItem in previousMessageItems)
                    {
                        // With previousMessage true (local messages exist), the attendee's own
                        // messages are dropped because sending already stored them. With false,
                        // all messages are kept. Example: 3 fetched, 1 of them own, gives 2 saved
                        // with true and 3 with false.
                        if (previousMessage)
                        {
                            if (previousMessageItem.UserId != eventAttendeeGroupModel.EventAttendee.EventAttendeeId)
                            {
                                messages.Add(previousMessageItem.ToMessage());
                            }
                        }
                        else
                        {
                            messages.Add(previousMessageItem.ToMessage());
                        }

                    }

                    messageManager.SaveMessages(messages);
                }

                // Updated even when nothing was returned, so the next fetch starts from this
                // moment.
                groupManager.UpdateLastSyncDate(eventAttendeeGroupModel.Group.GroupId, DateTimeOffset.Now);
                return messages;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Switches NotificationMuted and adds or removes the attendee's push tag to match. It also
        /// changes the icon and title of the menu item that was tapped, then stores the new flag
        /// for the group.
        /// </summary>
        private async Task PushNotificationSubscription(MessageOptionTypeModel messageOptionType)
        {
            if (NotificationMuted)
            {
                this.NotificationMuted = false;
                messageOptionType.Icon = "\uf581";
                messageOptionType.Title = "Mute Notifications";
                await Helper.SetPushNotificationTagAsync(eventAttendeeGroupModel.EventAttendee.EventAttendeeId);
            }
            else
            {
                this.NotificationMuted = true;
                messageOptionType.Icon = "\uf57f";
                messageOptionType.Title = "Enable Notifications";
                await Helper.RemovePushNotificationTagAsync(eventAttendeeGroupModel.EventAttendee.EventAttendeeId);

            }
            // InitializeData reads this stored flag on the next load to decide whether to set the
            // push tag again.
            groupManager.UpdateNotificationMuted(eventAttendeeGroupModel.Group.GroupId, NotificationMuted);
        }

        /// <summary>
        /// Opens a new one-to-one chat with the attendee. An existing chat is matched by the
        /// attendee's full name and the Chat type. In that case a FlockException carrying that
        /// group is thrown, and the catch in InitializeData offers to open it instead. If the
        /// current attendee cannot be loaded, a different FlockException with no group is thrown.
        /// </summary>
        private async Task<EventAttendeeGroupModel> RegisterChatFlow(AttendeeModel attendee)
        {
            IsBusy = true;
            EventAttendee currentEventAttendee = await eventAttendeeService.GetEventAttendee(App.EventId);
            if (currentEventAttendee != null)
            {
                ICollection<GroupModel> usergroups = await groupClient.GetUserGroupsAsync(currentEventAttendee.EventAttendeeId);
                if (usergroups.AnyOrNull() && usergroups.Any(r => r.Name.Equals(attendee.FullName) && r.GroupType == GroupType.Chat))
                {
                    var existingChat = usergroups.FirstOrDefault(r => r.Name.Equals(attendee.FullName) && r.GroupType == GroupType.Chat);
                    throw new FlockException($"You have an existing chat with {attendee.FullName}. Do you want to go to messages?", new EventAttendeeGroupModel(currentEventAttendee, existingChat));
                }
                // The new chat has two members, the chosen attendee and the current attendee, and
                // only the current attendee is made admin.
                var requestMembers = FromAttendeeModel(new List<AttendeeModel> { attendee, new AttendeeModel(currentEventAttendee) });
                requestMembers.Find(r => r.UserId == currentEventAttendee.EventAttendeeId).Admin = true;
                var reply = await groupClient.PostAsync(new GroupModel
                {
                    Name = GroupName,
                    UserGroups = requestMembers,
                    // The hub's access key stays with the server; the app sends only a placeholder.
                    PushConnectionString = "<push-connection-string>",
                    PushHubName = "EventPushHub",
                    EventId = EventId

                });
                IsBusy = false;
                // The returned group is renamed to the other attendee's full name and given their
                // image. This is the name the existing-chat check above matches on.
                reply.Name = attendee.FullName;
                reply.IconPath = attendee.LargeImageUrl;
                try
                {
                    eventDispatcher.EmitEvent("NEWGROUPCREATED", null);
                }
                catch (Exception)
                {

                }
                groupManager.UpdateLastSyncDate(reply.GroupId, DateTimeOffset.Now);
                // Removes the create-group page, so Back from the new chat skips it.
                NavigationService.RemoveCurrentPageFromStackAsync<MessagesCreateGroupViewModel>(false);
                return new EventAttendeeGroupModel(currentEventAttendee, reply);
            }
            IsBusy = false;
            throw new FlockException("We seem to be experiencing a technical issue at the moment, do you want to try again?", null);
        }
        private List<UserGroupModel> FromAttendeeModel(IEnumerable<AttendeeModel> attendees)
        {
            return attendees.Select(attendee =>
                new UserGroupModel
                {
                    UserId = attendee.Id,
                    Name = attendee.FullName,
                    Status = Status.Active,
                    IconPath = attendee.LargeImageUrl
                }
            ).ToList();
        }
        /// <summary>
        /// Resolves the group, connects to the hub, brings the local store up to date from the
        /// server and fills Collection. It ends by setting State to None or Empty. The UI-thread
        /// and error handling are done here because InitializeAsync starts this method without
        /// awaiting it.
        /// </summary>
        private async Task InitializeData(object navigationData)
        {
            try
            {
                State = StateSquid.State.Loading;
                // navigationData is either an existing attendee-group pair or, when that cast
                // gives null, an attendee to start a chat with through RegisterChatFlow.
                eventAttendeeGroupModel = navigationData as EventAttendeeGroupModel;
                if (eventAttendeeGroupModel == null)
                {
                    eventAttendeeGroupModel = await RegisterChatFlow(navigationData as AttendeeModel);

                }
                AppSettings.UserId = eventAttendeeGroupModel.EventAttendee.EventAttendeeId;

                this.IsImage = !string.IsNullOrEmpty(eventAttendeeGroupModel.Group.IconPath);
                this.Initials = eventAttendeeGroupModel.Group.Name.ExtractInitialsFromName();
                this.ImageUrl = eventAttendeeGroupModel.Group.IconPath;
                this.GroupName = eventAttendeeGroupModel.Group.Name;

                // Only Blocked status sets Blocked to true. A stored group record below can
                // override it.
                switch (eventAttendeeGroupModel.Group.Status)
                {
                    case Status.Active:
                        Blocked = false;
                        break;
                    case Status.Blocked:
                        Blocked = true;
                        break;
                    case Status.Pending:
                        Blocked = false;
                        break;
                    default:
                        Blocked = false;
                        break;
                }

                // This first read only decides the download mode below. Example: with stored
                // messages the download drops the attendee's own messages, and with none it takes
                // all of them.
                var messages = messageManager.GetMessages(eventAttendeeGroupModel.Group.GroupId, eventAttendeeGroupModel.EventAttendee.EventAttendeeId);
                // The hub is connected before the catch-up download, so messages that arrive
                // meanwhile go through the NewMessageReceived handler.
                await chatService.Connect(eventAttendeeGroupModel.Group.GroupId);
                
                var group = groupManager.GetGroup(eventAttendeeGroupModel.Group.GroupId);
                // A chat the user muted does not turn the attendee's push tag back on.
                if (group?.NotificationMuted != true)
                    await Helper.SetPushNotificationTagAsync(eventAttendeeGroupModel.EventAttendee.EventAttendeeId);
                // Stored flags win over the server status. Without a stored group or sync date,
                // the download starts from 1 January 1970 and so asks for the whole history.
                if (group != null)
                {
                    this.Blocked = group.Blocked;
                    this.NotificationMuted = group.NotificationMuted;
                    if (group.LastSyncDate.HasValue)
                    {
                        await DownloadPreviousMessages(group.LastSyncDate.Value, messages.AnyOrNull());
                    }
                    else
                    {
                        await DownloadPreviousMessages(new DateTimeOffset(new DateTime(1970, 1, 1)), messages.AnyOrNull());
                    }
                }
                else
                {
                    await DownloadPreviousMessages(new DateTimeOffset(new DateTime(1970, 1, 1)), messages.AnyOrNull());
                }
                // Read again after the download, so the list holds both stored and newly fetched
                // messages, sorted by MessageDateTime.
                messages = messageManager.GetMessages(eventAttendeeGroupModel.Group.GroupId, eventAttendeeGroupModel.EventAttendee.EventAttendeeId);
                if (messages.AnyOrNull())
                {
                    await MainThread.InvokeOnMainThreadAsync(new System.Action(() =>
                    {
                        Collection = new ObservableCollection<MessageModel>(messages.OrderBy(r => r.MessageDateTime));
                    }));
                    this.State = StateSquid.State.None;
                }
                else
                {
                    Collection = null;
                    Collection = new ObservableCollection<MessageModel>();
                    this.State = StateSquid.State.Empty;
                }
                // Runs in the background, so the delete option can appear a moment after the list.
                FindGroupAdmin().SafeFireAndForget(ex => Microsoft.AppCenter.Crashes.Crashes.TrackError(ex));
                eventDispatcher.EmitEvent("NEWMESSAGEADDED", null);
            }

            catch (Exception ex)
            {
                if (ex is FlockException flockException)
                {
                    // "No" goes back. "Yes" closes the popup and starts over with the group
                    // carried by the exception, which is an existing chat, or else with the same
                    // navigation data.
                    await OpenGenericPopupWithConfirmation("Hi!", flockException.Message, "No", "Yes", async () => await this.NavigationService.NavigateBackAsync(),
                      async () =>
                      {
                          CloseCommand.Execute(null);
                          await InitializeAsync(flockException.eventAttendeeGroupModel ?? navigationData);
                      });
                }
                else
                {
                    await OpenGenericPopupModal(ex, GeneralExceptionMessage, ModalType.Error);
                }
            }



        }
        /// <summary>
        /// Push-notification data is turned into an attendee-group pair here, and any other data
        /// goes straight to InitializeData. An exception in this part is tracked and sets State to
        /// None.
        /// </summary>
        public async override Task InitializeAsync(object navigationData)
        {
            try
            {
                IsBusy = true;
                State = StateSquid.State.Loading;
                if (navigationData is PushMessageModel notification)
                {
                    var eventAttendee = await eventAttendeeService.GetEventAttendee(notification.EventId);
                    if (eventAttendee != null)
                    {
                        // GroupId arrives in the notification as a value that Convert.ToInt32 must
                        // turn into an int. A value it cannot convert throws, which the catch
                        // below handles.
                        var group = await groupClient.GetGroupAsync(Convert.ToInt32(notification.GroupId));
                        // If the fetched group has no name, it is taken from the attendee's own
                        // group list, matched by id, instead.
                        if (string.IsNullOrEmpty(group.Name))
                        {
                            var userGroup = await groupClient.GetUserGroupsAsync(eventAttendee.EventAttendeeId);
                            int groupId = Convert.ToInt32(notification.GroupId);
                            group = userGroup.FirstOrDefault(r => r.GroupId == groupId);
                        }
                        eventAttendeeGroupModel = new EventAttendeeGroupModel(eventAttendee, group);
                        // InitializeData is started, not awaited, so the finally block clears
                        // IsBusy before loading ends. State stays Loading until InitializeData sets
                        // it.
                        TaskMonitor.Create(InitializeData(eventAttendeeGroupModel));
                    }
                }
                else
                {
                    TaskMonitor.Create(InitializeData(navigationData));
                }
            }

            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                State = StateSquid.State.None;
            }
            finally
            {
                IsBusy = false;
            }
            try
            {
                // Raised after each call, whichever path was taken, and any exception from it is
                // ignored.
                eventDispatcher.EmitEvent("NEWGROUPCREATED", null);
            }
            catch (Exception)
            {

            }
        }
        #endregion

        /// <summary>
        /// Stops the timer and disconnects from the current group's hub.
        /// </summary>
        public async Task OnViewDisappearingAsync(VisualElement view)
        {
            continueTimer = false;
            await chatService.Disconnect(eventAttendeeGroupModel.Group.GroupId);
        }

        /// <summary>
        /// Setting the flag back to true lets a timer started here keep running after the view has
        /// disappeared and come back.
        /// </summary>
        public async Task OnViewAppearingAsync(VisualElement view)
        {
            continueTimer = true;

            // Every 10 seconds the hub connection is checked off the UI thread and its state is
            // exposed through Connection. Returning continueTimer ends the timer once the view has
            // disappeared, and that last tick does not start the stopped connection again.
            Device.StartTimer(TimeSpan.FromSeconds(10), () =>
            {
                Task.Run(async () =>
                {
                    if (continueTimer && eventAttendeeGroupModel.Group != null)
                    {
                        await chatService.CheckConnectionAsync(eventAttendeeGroupModel.Group.GroupId);
                    }

                });
                // Read on the timer tick while the check runs on a background task, so it can show
                // the state from before this tick's check.
                Connection = chatService?.Connection?.State.ToString();
                return continueTimer;
            });
        }
    }
}
