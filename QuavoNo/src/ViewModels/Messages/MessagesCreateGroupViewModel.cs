/*
 * Lists the current event's attendees so the user can either pick members for a group chat or open
 * a private chat with one person. InitializeAsync reads the message type, ensures the user has
 * opted in to the attendee list and runs RefreshCommand. That command loads cached or remote
 * attendees into Collection through LoadData, then reloads from the remote source without the
 * user's own record. Selecting an attendee moves it from Collection into SelectedAttendees, capped
 * at 100, and NextCommand needs at least two selected before moving to the next step.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using AsyncAwaitBestPractices;
using Xamarin.Essentials;
using QuavoNo.Enums;
using QuavoNo.Models;
using QuavoNo.Models.Models.Attendee;
using QuavoNo.Managers.Events.Attendee;
using QuavoNo.ViewModels.Base;
using ReactiveUI.Fody.Helpers;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;
using Xamarin.Forms.StateSquid;


namespace QuavoNo.ViewModels.Messages
{
    public class MessagesCreateGroupViewModel : BaseListViewModelBase<AttendeeModel>
    {
        #region Members

        public override string PageAnalytics => "Messages Create Group Step One";
        /// <summary>
        /// Comes from the navigation data. Private opens a one-to-one chat on tap, while Group and
        /// any other value add the tapped attendee to the selection.
        /// </summary>
        private eFlockMessageType MessageType { get; set; }

        readonly IEventAttendeeManager _eventAttendeeManager;
        /// <summary>
        /// Copied from EventId in InitializeAsync and read by RefreshCommand, so a refresh loads
        /// the event captured at initialization.
        /// </summary>
        string _eventId;

        [Reactive] public ObservableCollection<AttendeeModel> SelectedAttendees { get; set; }
        [Reactive] public string MembersText { get; set; }
        [Reactive] public bool ShowNextButton { get; set; }

        #endregion


        #region Constructors

        public MessagesCreateGroupViewModel(IEventAttendeeManager eventAttendeeManager)
        {
            _eventAttendeeManager = eventAttendeeManager;
            _eventId = string.Empty;
            SelectedAttendees = new ObservableCollection<AttendeeModel>();
            // The selection was just created empty, so this always yields "Up to 100 members"
            // here.
            MembersText = SelectedAttendees.Any()
                ? string.Format("{0} of 100 selected", SelectedAttendees.Count)
                : "Up to 100 members";
        }

        
        #endregion


        #region Public Methods

        public override void LoadData(IEnumerable<AttendeeModel> list)
        {
            try
            {
                if (list != null)
                {
                    // Blanks every repeated key after its first use. For example, with two records
                    // keyed "a", the first keeps "a" and the second gets "".
                    HashSet<string> keys = new HashSet<string>();

                    list = list.OrderBy(r => r.FirstName).ToList();
                    foreach (AttendeeModel record in list)
                    {
                        // Keys blanked by an earlier load of the same records are given back first.
                        record.ResetKey();
                        if (keys.Contains(record.Key))
                        {
                            record.Key = "";
                        }
                        keys.Add(record.Key);
                    }

                    // Replaces Collection with a new sorted instance instead of mutating the old
                    // one. An empty result sets ShowNoResults.
                    Collection = new ObservableCollection<AttendeeModel>(list.OrderBy(r => r.FirstName).ToList());
                    ShowNoResults = !Collection.Any();
                }
                else
                {
                    ShowNoResults = true;
                }

                // Empty shows the no-results layout and None shows the list. A null input is
                // treated as empty.
                State = ShowNoResults ? State.Empty : State.None;
            }
            catch (Exception)
            {
            }
        }

        async Task RefreshEventAttendeeList()
        {
            // Finds the signed-in user's attendee record. If there is none, the list already shown
            // stays unchanged.
            var currentEventAttendee = await _eventAttendeeManager.GetEventAttendee(App.EventId);

            if (currentEventAttendee != null)
            {
                // Drops the entry whose Id matches the user's EventAttendeeId, so the user cannot
                // select themselves.
                var list = (await _eventAttendeeManager.GetEventAttendeesAsync(EventId))
                    .Select(r => new AttendeeModel(r))
                    .ToList()
                    .Where(r => r.Id != currentEventAttendee.EventAttendeeId)
                    .ToList();

                ReferenceResults = list;
                LoadData(list);
            }
        }

        public ICommand RefreshCommand =>
            new Command(async () =>
            {
                IsBusy = true;

                State = State.Loading;
                // LoadData inside this call replaces the Loading state with Empty or None. IsBusy
                // is cleared only after both load passes finish.
                await LoadEventAttendees(_eventId);

                IsBusy = false;
            });

        public async Task LoadEventAttendees(string eventId)
        {
            try
            {
                // A non-empty offline cache is shown first. The remote list is fetched here only
                // when the cache is empty.
                var offlineList = _eventAttendeeManager.GetEventAttendeesOffline(eventId);

                List<AttendeeModel> list =
                    offlineList.Any() ? offlineList.Select(r => new AttendeeModel(r)).ToList() :
                    (await _eventAttendeeManager.GetEventAttendeesAsync(eventId)).Select(r => new AttendeeModel(r))
                    .ToList();

                ReferenceResults = list;
                LoadData(list);

                // Always runs afterwards, so cached results are followed by a second, remote load
                // that excludes the current user.
                await RefreshEventAttendeeList();
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
            }
        }

        public ICommand SelectAttendeeCommand => new Command<AttendeeModel>(async attendeeModel =>
        {
            // Set before branching, so the tapped row is marked in both the group and private
            // cases.
            SelectedId = attendeeModel.IdAnimation;

            switch (MessageType)
            {
                case eFlockMessageType.Group:
                    await AddToSelectedAttendeesListAsync(attendeeModel);
                    break;
                case eFlockMessageType.Private:
                    await CreateGroup(attendeeModel);
                    break;
                default:
                    await AddToSelectedAttendeesListAsync(attendeeModel);
                    break;
            }
        });

        async Task CreateGroup(AttendeeModel attendeeModel)
        {
            // Confirming opens the chat with this attendee. Cancelling closes the page instead of
            // returning to the list.
            var result = await OpenGenericPopupWithConfirmation(
                           "Hi!",
                           $"You are about to start a private chat with {attendeeModel.FullName}. Are you sure you want to continue?",
                           "Cancel",
                           "Continue");
            if (result)
            {
                await NavigationService.NavigateToAsync<MessagesDetailsViewModel>(attendeeModel);
            }
            else
            {
                CloseCommand.Execute(null);
            }
        }

        public ICommand RemoveSelectedAttendeeCommand => new Command<AttendeeModel>(attendeeModel =>
        {
            // The removal changes collections bound to the UI, so it is sent to the main thread.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                RemoveSelectedAttendeeFromList(attendeeModel);
            });
        });

        public ICommand NextCommand => new Command(async () =>
        {
            // A group needs two or more other members. The next step receives a copy of the
            // selection, not the live collection.
            if (SelectedAttendees.Count < 2)
            {
                await OpenGenericPopupModal(null, "You need at least 2 attendees to create a group",
                    ModalType.Error, "Hello!", false);
                return;
            }
            await NavigationService.NavigateToAsync<MessagesCreateGroupStepTwoViewModel>(new NavigationModel<AttendeeModel>(SelectedAttendees.ToList(), "Attendees"));
        });

        #endregion


        #region Private Methods

        private async Task AddToSelectedAttendeesListAsync(AttendeeModel attendeeModel)
        {
            try
            {
                // Allows up to 100 members. With 99 selected the tap adds a 100th; with 100
                // selected it shows the limit popup and changes nothing.
                if (SelectedAttendees.Count < 100)
                {
                    SelectedAttendees.Add(attendeeModel);
                    Collection.Remove(attendeeModel);
                    ShowNextButton = SelectedAttendees.Any();
                    MembersText = SelectedAttendees.Any()
                        ? string.Format("{0} of 100 selected", SelectedAttendees.Count)
                        : "Up to 100 members";
                    return;
                }
                await OpenGenericPopupModal(null, "Only 100 members are allowed in a group", ModalType.Error);
            }
            catch (Exception)
            {
            }
        }

        private void RemoveSelectedAttendeeFromList(AttendeeModel attendeeModel)
        {
            try
            {
                // Checks by Id whether the attendee is selected. The attendee is then appended to
                // the end of Collection, not put back in name order.
                var selectedAttendee = SelectedAttendees.FirstOrDefault(r => r.Id == attendeeModel.Id);

                if (selectedAttendee != null)
                {
                    SelectedAttendees.Remove(attendeeModel);
                    Collection.Add(attendeeModel);
                    ShowNextButton = SelectedAttendees.Any();
                    MembersText = SelectedAttendees.Any()
                        ? string.Format("{0} of 100 selected", SelectedAttendees.Count)
                        : "Up to 100 members";
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion


        #region Overridden Methods

        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                // A value that is not an eFlockMessageType throws here and is reported by the
                // catch below.
                MessageType = (eFlockMessageType)navigationData;
                IsBusy = true;
                State = State.Loading;

                _eventId = EventId;

                if (_eventAttendeeManager.IsAttendeeOptIn(_eventId))
                {
                    // Command.Execute does not await the async load, so this method carries on
                    // before attendees arrive.
                    RefreshCommand.Execute(null);
                }
                else
                {
                    var response = await OpenGenericPopupWithConfirmation(
                        "Hi!",
                        "Would you like to be shown on the Attendees list so that other ones could contact you?",
                        "Don't show me",
                        "Yes, show me");
                    if (response)
                    {
                        await _eventAttendeeManager.OptInAttendee(_eventId);
                        RefreshCommand.Execute(null);
                    }
                    else
                    {
                        // Declining the opt-in leaves the page without loading any attendees.
                        CloseCommand.Execute(null);
                        GoBackCommand.Execute(null);
                    }
                }

                // Searches the full loaded list by FullName and removes anyone already selected,
                // so matches never bring selected attendees back into Collection.
                SearchCommand = new Command<string>(s =>
                {
                    var result = Search(s, ReferenceResults, nameof(AttendeeModel.FullName))
                        .Except(SelectedAttendees.ToList());
                    LoadData(result);
                });
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                await OpenGenericPopupModal(e, "", ModalType.Error);
            }
        }

        #endregion
    }
}
