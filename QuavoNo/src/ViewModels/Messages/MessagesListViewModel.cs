/*
 * Shows the current event attendee's message groups, newest last message first, and lets the user
 * search them, open one or start a new group. InitializeAsync looks up the attendee for
 * App.EventId. If the attendee is found, it fetches the user's groups, keeps them unsorted in
 * ReferenceResults for search, and fills Collection sorted by LastMessageDate; otherwise it asks
 * the user to opt in. A NEWGROUPCREATED event reruns InitializeAsync in the background.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using AsyncAwaitBestPractices.MVVM;
using PRILEZO.Api.Client;
using QuavoNo.Enums;
using QuavoNo.Models;
using QuavoNo.Models.Models.Attendee;
using QuavoNo.Managers.Groups;
using QuavoNo.Managers.Events.Attendee;
using QuavoNo.ViewModels.Base;
using QuavoNo.Services.EventsManagement;
using Microsoft.AppCenter.Crashes;

namespace QuavoNo.ViewModels.Messages
{
    public class MessagesListViewModel : BaseListViewModelBase<MessageGroupModel>
    {
        private readonly IEventAttendeeManager eventAttendeeManager;
        private readonly IGroupClient groupClient;
        private readonly IEventDispatcher eventDispatcher;
        private readonly IGroupManager groupManager;
        /// <summary>
        /// Starts as an empty EventAttendee and is replaced by the lookup in InitializeAsync, which
        /// may set it to null. GotoMessageDetailsViewCommand passes it along with the chosen group.
        /// </summary>
        private EventAttendee eventAttendee { get; set; }

        public override string PageAnalytics => "Messages List View";

        public MessagesListViewModel(
            IEventAttendeeManager eventAttendeeManager,
            IGroupClient groupClient,
            IEventDispatcher eventDispatcher,
            IGroupManager groupManager)
        {
            this.eventAttendeeManager = eventAttendeeManager;
            this.groupClient = groupClient;
            this.eventDispatcher = eventDispatcher;
            this.groupManager = groupManager;
            eventAttendee = new EventAttendee();

            // The listener is registered once per instance in the constructor. The reload is
            // fire-and-forget, so its failures reach only Crashes.TrackError.
            this.eventDispatcher.AddEventListener(
                "NEWGROUPCREATED",
                (object response) =>
                {
                    InitializeAsync(null).SafeFireAndForget(exception =>
                    {
                        Crashes.TrackError(exception);
                    });
                });
        }

        /// <summary>
        /// Used by search. It keeps the order of its input, which comes from the unsorted
        /// ReferenceResults rather than the date-sorted list. Collection is set to null first, as
        /// in InitializeAsync.
        /// </summary>
        public override void LoadData(IEnumerable<MessageGroupModel> list)
        {
            Collection = null;
            Collection = new ObservableCollection<MessageGroupModel>(list);
        }

        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                IsBusy = true;
                PageTitle = "Messages";

                // Cleared first, so a missing attendee or an error leaves an empty list.
                Collection = new ObservableCollection<MessageGroupModel>();

                eventAttendee = await eventAttendeeManager.GetEventAttendee(App.EventId);

                if (eventAttendee != null)
                {
                    var result = await groupClient.GetUserGroupsAsync(eventAttendee.EventAttendeeId);

                    // ShowNoResults is set only when the user has no groups and is never reset to
                    // false here.
                    if (result.Any())
                    {
                        // This is a deferred Select, so each search enumerates it again and builds
                        // fresh MessageGroupModel objects.
                        ReferenceResults = result.Select(r => new MessageGroupModel(r));

                        Collection = null;
                        // Workaround for Sharpnado's bug of not refreshing collection
                        Collection = new ObservableCollection<MessageGroupModel>(result
                            .OrderByDescending(r => r.LastMessageDate)
                            .Select(r => new MessageGroupModel(r)));
                    }
                    else
                        ShowNoResults = true;
                }
                else if (await OpenGenericPopupWithConfirmation("Hi!", "Would you like to be shown on the Attendees list so that other ones could contact you?", "Don't show me", "Yes, show me"))
                {
                    // After opting in, this call loads no groups, and the list stays empty until
                    // InitializeAsync runs again.
                    await eventAttendeeManager.OptInAttendee(EventId);
                }
                else
                {
                    CloseCommand.Execute(null);
                    GoBackCommand.Execute(null);
                }

                // Search filters ReferenceResults by Name.
                SearchCommand = new MvvmHelpers.Commands.Command<string>((s) =>
                {
                    var searchResult = Search(s, ReferenceResults, nameof(MessageGroupModel.Name));
                    LoadData(searchResult);
                });
            }
            catch (Exception exception)
            {
                // Any failure shows a generic "Error" popup, and IsBusy is still cleared in
                // finally.
                await OpenGenericPopupModal(exception, "Error", ModalType.Error, "", false);
            }
            finally
            {
                IsBusy = false;
            }
        }

        #region Commands

        public IAsyncCommand<MessageGroupModel> GotoMessageDetailsViewCommand => new AsyncCommand<MessageGroupModel>(async group =>
        {
            var eventAttendeeGroupModel = new EventAttendeeGroupModel(eventAttendee, group.GroupModel);
            await NavigationService.NavigateToAsync<MessagesDetailsViewModel>(eventAttendeeGroupModel);
        });

        /// <summary>
        /// The message type is passed as navigation data to the create-group page.
        /// </summary>
        public IAsyncCommand<eFlockMessageType> GotoCreateGroupViewCommand => new AsyncCommand<eFlockMessageType>(messageType =>
        {
            return NavigationService.NavigateToAsync<MessagesCreateGroupViewModel>(messageType);
        });

        #endregion
    }
}
