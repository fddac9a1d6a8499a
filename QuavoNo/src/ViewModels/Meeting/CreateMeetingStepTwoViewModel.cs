/*
 * Runs the second step of creating or editing a meeting, where the user picks up to 100 attendees
 * and then sends the request. InitializeAsync loads the event's attendees, first from the offline
 * store when it has rows and then from the server without the current user. It then preselects the
 * attendees carried in the CreateNewMeetingModel passed as navigation data, and wires up search.
 * Selecting moves an attendee from Collection into SelectedAttendees, and removing moves it back;
 * each move updates MembersText and ShowNextButton. NextCommand builds a MeetingRequest from the
 * selection, adds the current user as the accepted admin, and creates or updates the meeting. On
 * success it replaces the creation pages with the meetings list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using AsyncAwaitBestPractices.MVVM;
using PRILEZO.Api.Client;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Managers.Events.Attendee;
using QuavoNo.Models;
using QuavoNo.Models.Models.Attendee;
using QuavoNo.Services;
using QuavoNo.Services.EventsManagement;
using QuavoNo.Services.Meeting;
using QuavoNo.ViewModels.Base;
using QuavoNo.Views;
using Microsoft.AppCenter.Crashes;
using ReactiveUI.Fody.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using MeetingModels = QuavoNo.Models.Models.Meeting;
using StateSquid = Xamarin.Forms.StateSquid;

namespace QuavoNo.ViewModels.Meeting
{
    public class CreateMeetingStepTwoViewModel : BaseListViewModelBase<AttendeeModel>
    {
        private readonly IEventAttendeeManager _eventAttendeeManager;
        private readonly IMeetingService meetingService;
        /// <summary>
        /// Event whose attendees are listed. It is copied from EventId in InitializeAsync and
        /// reused by RefreshCommand, so a refresh before initialisation uses the empty string.
        /// </summary>
        private string _eventId;
        [Reactive] public ObservableCollection<AttendeeModel> SelectedAttendees { get; set; }
        public override string PageAnalytics => "Create Meeting Step Two View";
        [Reactive] public string MembersText { get; set; }
        [Reactive] public bool ShowNextButton { get; set; }
        /// <summary>
        /// Starts as an empty model and is replaced by the navigation data in InitializeAsync.
        /// NextCommand reads the title, description, times, venue, id and MeetingType from it.
        /// </summary>
        public CreateNewMeetingModel NewMeeting { get; set; } = new CreateNewMeetingModel();

        public CreateMeetingStepTwoViewModel(IEventAttendeeManager eventAttendeeManager, IMeetingService meetingService)
        {
            _eventAttendeeManager = eventAttendeeManager;
            this.meetingService = meetingService;
            _eventId = string.Empty;

            SelectedAttendees = new ObservableCollection<AttendeeModel>();
            // The collection was just created, so this always gives "Up to 100 members". The same
            // ternary recomputes the text after each add or remove.
            MembersText = SelectedAttendees.Any() ? $"{SelectedAttendees.Count} of 100 selected" : "Up to 100 members";
        }

        /// <summary>
        /// Rebuilds Collection from any list, sorted by FirstName, and sets ShowNoResults and
        /// State. A null list counts as empty. Exceptions are caught and dropped, which leaves the
        /// previous Collection in place.
        /// </summary>
        public override void LoadData(IEnumerable<AttendeeModel> list)
        {
            try
            {
                if(list != null)
                {
                    // Only the first attendee in name order keeps a given Key, and later ones with
                    // the same Key get an empty Key. For example, keys a, a, b become a, "", b.
                    var keys = new HashSet<string>();
                    list = list.OrderBy(r => r.FirstName).ToList();
                    foreach(var attendee in list)
                    {
                        // Keys blanked by an earlier load of the same attendees are given back first.
                        attendee.ResetKey();
                        if(keys.Contains(attendee.Key))
                        {
                            attendee.Key = "";
                        }
                        keys.Add(attendee.Key);
                    }

                    // The list is already sorted and materialised, and OrderBy is stable, so
                    // sorting again keeps the same order.
                    Collection = new ObservableCollection<AttendeeModel>(list.OrderBy(r => r.FirstName).ToList());

                    ShowNoResults = !Collection.Any();
                }
                else
                {
                    ShowNoResults = true;
                }

                // Empty when there is nothing to show, otherwise None. This replaces the Loading
                // state set by RefreshCommand and InitializeAsync.
                State = ShowNoResults ? StateSquid.State.Empty : StateSquid.State.None;
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Second pass after LoadEventAttendees. If the current user is an attendee, it fetches the
        /// list from the server for EventId and drops the user's own entry, whose Id equals
        /// EventAttendeeId. It then replaces ReferenceResults and Collection; otherwise the first
        /// load stays.
        /// </summary>
        private async Task RefreshEventAttendeeList()
        {
            var currentEventAttendee = await _eventAttendeeManager.GetEventAttendee(App.EventId);

            if(currentEventAttendee != null)
            {
                var list = (await _eventAttendeeManager.GetEventAttendeesAsync(EventId))
                    .Select(r => new AttendeeModel(r)).ToList()
                    .Where(r => r.Id != currentEventAttendee.EventAttendeeId)
                    .ToList();
                ReferenceResults = list;
                LoadData(list);
            }
        }

        #region Commands

        /// <summary>
        /// Each read of this property builds a new command. The command shows Loading, reloads the
        /// attendees for _eventId and clears IsBusy, while LoadData sets the final State.
        /// </summary>
        public IAsyncCommand RefreshCommand => new AsyncCommand(async () =>
        {
            IsBusy = true;
            State = StateSquid.State.Loading;

            await LoadEventAttendees(_eventId);

            IsBusy = false;
        });

        /// <summary>
        /// Fills the list quickly from the offline store when it has any rows, otherwise from the
        /// server. It then always calls RefreshEventAttendeeList, whose server copy replaces the
        /// first one. Any error goes to crash reporting and leaves the current list.
        /// </summary>
        public async Task LoadEventAttendees(string eventId)
        {
            try
            {
                var offlineList = _eventAttendeeManager.GetEventAttendeesOffline(eventId);
                List<AttendeeModel> list;
                if(offlineList.Any())
                {
                    list = offlineList.Select(r => new AttendeeModel(r)).ToList();
                }
                else
                {
                    list = (await _eventAttendeeManager.GetEventAttendeesAsync(eventId))
                        .Select(r => new AttendeeModel(r))
                        .ToList();
                }

                ReferenceResults = list;
                LoadData(list);

                await RefreshEventAttendeeList();
            }
            catch(Exception exception)
            {
                Crashes.TrackError(exception);
            }
        }

        public ICommand SelectAttendeeCommand
        {
            get
            {
                return new Command<AttendeeModel>(async attendeeModel =>
                {
                    // SelectedId takes the attendee's IdAnimation before the attendee leaves
                    // Collection.
                    SelectedId = attendeeModel.IdAnimation;
                    await AddToSelectedAttendeesListAsync(attendeeModel);
                });
            }
        }

        public ICommand RemoveSelectedAttendeeCommand
        {
            get
            {
                return new Command<AttendeeModel>(attendeeModel =>
                {
                    // Both bound collections are changed on the main thread.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        RemoveSelectedAttendeeFromList(attendeeModel);
                    });
                });
            }
        }

        public ICommand NextCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // A meeting needs at least one chosen attendee besides its creator.
                    if(SelectedAttendees.Count < 1)
                    {
                        await OpenGenericPopupModal(null, "You need at least an attendee to create a meeting", ModalType.Error, "Hello!", false);
                        return;
                    }

                    IsBusy = true;

                    try
                    {
                        // Start and end are converted from the event's time zone, App.TimeZone,
                        // before sending. Each chosen attendee becomes a non-admin member with
                        // Pending status, named as "FirstName LastName".
                        var meeting = new MeetingModels.MeetingRequest
                        {
                            Title = NewMeeting.Title,
                            Description = NewMeeting.Description,
                            EventId = NewMeeting.EventId,
                            EndTime = TimeZoneConverter.FromEventTime(NewMeeting.EndDateTime, App.TimeZone),
                            StartTime = TimeZoneConverter.FromEventTime(NewMeeting.StartDateTime, App.TimeZone),
                            PushConnectionString = "Endpoint=sb://<namespace>.servicebus.windows.net/;SharedAccessKeyName=<key-name>;SharedAccessKey=<shared-access-key>",
                            PushHubName = "<push-hub-name>",
                            Venue = NewMeeting.Venue,
                            MeetingId = NewMeeting.Id,
                            Members = SelectedAttendees
                                .Select(attendee => new MeetingModels.Member
                                {
                                    UserId = attendee.Id,
                                    RequestStatus = MeetingModels.MeetingRequestStatus.Pending,
                                    UserImagePath = attendee.LargeImageUrl,
                                    UserName = $"{attendee.FirstName} {attendee.LastName}",
                                    Admin = false
                                }).ToList()
                        };

                        // The current user, looked up for the meeting's event, is appended as the
                        // only admin with Accepted status. If no user is found, the request goes
                        // out with only the chosen members.
                        var currentUser = await _eventAttendeeManager.GetEventAttendee(meeting.EventId);

                        if(currentUser != null)
                        {
                            meeting.Members.Add(new MeetingModels.Member
                            {
                                Admin = true,
                                UserId = currentUser.EventAttendeeId,
                                RequestStatus = MeetingModels.MeetingRequestStatus.Accepted,
                                UserImagePath = currentUser.ProfileImageUrl,
                                UserName = $"{currentUser.FirstName} {currentUser.LastName}"
                            });
                        }

                        MeetingModels.MeetingCreateResponse meetingResponse = null;

                        // Edit updates the meeting, while Add and any other type create one.
                        switch(NewMeeting.MeetingType)
                        {
                            case MeetingType.Add:
                                meetingResponse = await meetingService.CreateMeeting(meeting);
                                break;

                            case MeetingType.Edit:
                                meetingResponse = await meetingService.UpdateMeeting(meeting);
                                break;

                            default:
                                meetingResponse = await meetingService.CreateMeeting(meeting);
                                break;
                        }

                        if(meetingResponse.Succeeded)
                        {
                            // Only Add and Edit show a success popup; any other type goes straight
                            // to navigation.
                            switch(NewMeeting.MeetingType)
                            {
                                case MeetingType.Add:
                                    await OpenGenericPopupModal(null, "Your meeting has been created", ModalType.Success);
                                    break;

                                case MeetingType.Edit:
                                    await OpenGenericPopupModal(null, "Your meeting has been updated", ModalType.Success);
                                    break;
                            }

                            // Removes the existing meetings page and opens a fresh one for
                            // App.EventId with the "Meeting" tag and the time zone. It then drops
                            // the create, step-two, attendee-list and attendee-detail pages from
                            // the stack.
                            NavigationService.RemoveCurrentPageFromStackAsync<MeetingsViewModel>();
                            await NavigationService.NavigateToAsync<MeetingsViewModel>(
                                new NavigationModel<string>(new List<string>(),
                                    new List<string>(),
                                    "Meeting",
                                    App.EventId,
                                    App.TimeZone));

                            NavigationService.RemoveCurrentPageFromStackAsync<CreateNewMeetingViewModel>();
                            NavigationService.RemoveCurrentPageFromStackAsync<CreateMeetingStepTwoViewModel>();
                            NavigationService.RemoveCurrentPageFromStackAsync<AttendeeListViewModel>();
                            NavigationService.RemoveCurrentPageFromStackAsync<AttendeeDetailsViewModel>();
                        }
                        else
                        {
                            // Shows the first error the service returned, or null when the error
                            // list is empty.
                            await OpenGenericPopupModal(null, meetingResponse.Errors.FirstOrDefault());
                        }
                    }
                    catch(Exception exception)
                    {
                        await OpenGenericPopupModal(exception, exception.Message);
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                });
            }
        }

        /// <summary>
        /// Moves an attendee from Collection to SelectedAttendees while fewer than 100 are
        /// selected. For example, at 99 the add makes 100, and the next attempt shows the limit
        /// popup instead. Collection.Remove does nothing when the instance is not in Collection, as
        /// with preselected objects passed in by navigation.
        /// </summary>
        private async Task AddToSelectedAttendeesListAsync(AttendeeModel attendeeModel)
        {
            try
            {
                if(SelectedAttendees.Count < 100)
                {
                    SelectedAttendees.Add(attendeeModel);
                    Collection.Remove(attendeeModel);

                    ShowNextButton = SelectedAttendees.Any();

                    MembersText = SelectedAttendees.Any()
                        ? $"{SelectedAttendees.Count} of 100 selected"
                        : "Up to 100 members";
                }
                else
                {
                    await OpenGenericPopupModal(null, "Only 100 members are allowed in a meeting");
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Checks membership by Id but removes and restores the passed instance itself. The
        /// attendee goes back to the end of Collection, not into name order, until the next
        /// LoadData.
        /// </summary>
        private void RemoveSelectedAttendeeFromList(AttendeeModel attendeeModel)
        {
            try
            {
                var attendee = SelectedAttendees.FirstOrDefault(r => r.Id == attendeeModel.Id);
                if(attendee != null)
                {
                    SelectedAttendees.Remove(attendeeModel);
                    Collection.Add(attendeeModel);

                    ShowNextButton = SelectedAttendees.Any();

                    MembersText = SelectedAttendees.Any()
                        ? $"{SelectedAttendees.Count} of 100 selected"
                        : "Up to 100 members";
                }
            }
            catch(Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// Order matters here: the attendee list must be loaded before preselection, because
        /// AttendeeIds are resolved against Collection.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                IsBusy = true;
                State = StateSquid.State.Loading;

                _eventId = EventId;

                // Opted-in users have their list loaded straight away. Others are asked to opt in
                // first, and declining runs the close and go-back commands.
                if(_eventAttendeeManager.IsAttendeeOptIn(_eventId))
                {
                    await RefreshCommand.ExecuteAsync();
                }
                else if(await OpenGenericPopupWithConfirmation("Hi!", "Would you like to be shown on the Attendees list so that other ones could contact you?", "Don't show me", "Yes, show me"))
                {
                    await _eventAttendeeManager.OptInAttendee(_eventId);
                    // Awaited as above, so the preselection below finds the ids in the loaded list.
                    await RefreshCommand.ExecuteAsync();
                }
                else
                {
                    CloseCommand.Execute(null);
                    GoBackCommand.Execute(null);
                }

                NewMeeting = navigationData as CreateNewMeetingModel;

                // Preselection has two sources. Attendee objects are added as they are, while ids
                // are matched against the loaded Collection and skipped when absent.
                if(NewMeeting.Attendees.Any() || NewMeeting.AttendeeIds.Any())
                {
                    var selectedAttendees = NewMeeting.Attendees.ToList();

                    foreach(var attendee in selectedAttendees)
                    {
                        await AddToSelectedAttendeesListAsync(attendee);
                    }

                    foreach(var attendeeId in NewMeeting.AttendeeIds)
                    {
                        var attendee = Collection.FirstOrDefault(x => x.Id == attendeeId);

                        if(attendee != null)
                        {
                            await AddToSelectedAttendeesListAsync(attendee);
                        }
                    }

                    // Attendee objects from navigation may be different instances from those in
                    // Collection, so their entries are found by Id and removed. When no entry
                    // matches, null is passed, which Remove ignores.
                    foreach(var attendee in selectedAttendees)
                    {
                        var attendeeToRemove = Collection.FirstOrDefault(x => x.Id == attendee.Id);

                        Collection.Remove(attendeeToRemove);
                    }

                    // Removes any id-matched attendee still listed, such as one refused by the 100
                    // cap, which then appears in neither list.
                    foreach(var attendee in NewMeeting.AttendeeIds)
                    {
                        var attendeeToRemove = Collection.FirstOrDefault(x => x.Id == attendee);

                        if(attendeeToRemove != null)
                        {
                            Collection.Remove(attendeeToRemove);
                        }
                    }
                }

                // Search filters ReferenceResults by FullName and drops attendees already in
                // SelectedAttendees. It then reloads through LoadData, which re-sorts and re-keys
                // the result.
                SearchCommand = new Command<string>((s) =>
                {
                    var searchResult = Search(s, ReferenceResults, nameof(AttendeeModel.FullName));
                    searchResult = searchResult.Except(SelectedAttendees.ToList());
                    LoadData(searchResult);
                });
            }
            catch(Exception exception)
            {
                // Errors are reported to crash tracking and shown in a popup with an empty
                // message.
                Crashes.TrackError(exception);
                await OpenGenericPopupModal(exception, "");
            }
        }
    }
}
