/*
 * Lists an event's meetings for the current attendee, grouped by start day into a strip of dates
 * where the selected day shows its meetings. InitializeAsync and RefreshCommand share one flow:
 * fetch the attendee, show locally stored meetings at once, then load from the meeting manager and
 * replace them, storing the final list in ReferenceResults. LoadData turns any list into day
 * groups and dates, and ChangeDate fills Meetings for SelectedDate. InitializeAsync must run
 * first, since it sets the event id and time zone the commands use and assigns SearchCommand.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Managers.Events.Attendee;
using QuavoNo.Managers.Meeting;
using QuavoNo.Models;
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models.Meeting;
using QuavoNo.Services.Meeting;
using QuavoNo.ViewModels.Base;
using Microsoft.AppCenter.Crashes;
using ReactiveUI;
using Xamarin.Forms;

namespace QuavoNo.ViewModels.Meeting
{
    public class MeetingsViewModel : BaseListViewModelBase<MeetingModel>
    
    {
        #region vars
            private readonly IMeetingService meetingService;
            private readonly IEventAttendeeManager eventAttendeeManager;
            private readonly IMeetingManager meetingManager;
            /// <summary>
            /// Set from the navigation model in InitializeAsync; until then they are null, yet
            /// RefreshCommand, BookmarkCommand and the create-meeting navigation all read them.
            /// </summary>
            private string _eventId;
            private string _timeZone;
        #endregion
    
        #region constructor
            public MeetingsViewModel(IMeetingService meetingService, IEventAttendeeManager eventAttendeeManager, IMeetingManager meetingManager)
            {
                this.meetingService = meetingService;
                this.eventAttendeeManager = eventAttendeeManager;
                this.meetingManager = meetingManager;
                // Non-null placeholders so bindings and ChangeDate can read these before data
                // arrives; this first SelectedDate is not one of Dates.
                SelectedDate = new CalendarDate();
                Dates = new ObservableCollection<CalendarDate>();
                Meetings = new ObservableCollection<MeetingModel>();
                GroupCollection = new ObservableCollection<IGrouping<DateTime, MeetingModel>>();
            }
        #endregion
    
        #region public properties
    
            private ObservableCollection<IGrouping<DateTime, MeetingModel>> _groupCollection;
            public ObservableCollection<IGrouping<DateTime, MeetingModel>> GroupCollection
            {
                get => _groupCollection;
                set => this.RaiseAndSetIfChanged(ref _groupCollection, value);
            }
    
            private ObservableCollection<CalendarDate> _dates;
            public ObservableCollection<CalendarDate> Dates
            {
                get => _dates;
                set => this.RaiseAndSetIfChanged(ref _dates, value);
            }
            
            private ObservableCollection<MeetingModel> _meetings;
            public ObservableCollection<MeetingModel> Meetings
            {
                get => _meetings;
                set => this.RaiseAndSetIfChanged(ref _meetings, value);
            }
            
            private CalendarDate _selectedDate;
            public CalendarDate SelectedDate
            {
                get => _selectedDate;
                set => this.RaiseAndSetIfChanged(ref _selectedDate, value);
            }
            public override string PageAnalytics => "Meetings List View";
    
            public override void LoadData(IEnumerable<MeetingModel> list)
            {
                // A null list only flags the empty state and leaves the previous groups, dates and
                // meetings in place.
                if (list == null)
                {
                    ShowNoResults = true;
                    return;
                }
                // The list is sorted by StartDate before grouping, so groups, and therefore Dates,
                // come out in ascending day order.
                GroupCollection = new ObservableCollection<IGrouping<DateTime, MeetingModel>>(
                    GetDateGrouping(list, model => model.StartDate, "StartDate"));
                ShowNoResults = !GroupCollection.Any();
                List<CalendarDate> dates = new List<CalendarDate>();
                if (GroupCollection.Any())
                {
                    // One CalendarDate per day with meetings: three meetings on two days give two
                    // dates, each labelled with the culture's short day name.
                    foreach (var dateGroup in GroupCollection)
                        dates.Add(new CalendarDate
                        {
                            DayShortName = dateGroup.Key.ToString("ddd"),
                            Day = dateGroup.Key.Day,
                            Date = dateGroup.Key
                        });
    
                    Dates = new ObservableCollection<CalendarDate>(dates);
                    // Meetings is not rebuilt here; ChangeDate fills it for the chosen day.
                    SelectedDate = SelectMeetingDate();
                }
                else
                {
                    // With no groups both the date strip and the visible meetings are emptied.
                    Dates = new ObservableCollection<CalendarDate>(dates);
                    Meetings = new ObservableCollection<MeetingModel>();
                }
            }
    
            /// <summary>
            /// The parameter is ignored; ChangeDate works from SelectedDate, so the binding must
            /// update it before the command runs. Each read builds a new command object.
            /// </summary>
            public ICommand ChangeDateSelectedCommand => new Command<CalendarDate>(date =>
            {
                ChangeDate();
            });
            public ICommand GotoCreateMeetingViewCommand => new Command(async () => 
                await NavigationService.NavigateToAsync<CreateNewMeetingViewModel>(_eventId));
    
            private void ChangeDate()
            {
                // Every flag is cleared before the selected one is set, so at most one date shows
                // as selected.
                foreach (var meetingDate in Dates)
                    meetingDate.Selected = false;
                SelectedDate.Selected = true;
                Meetings = new ObservableCollection<MeetingModel>();
                // When SelectedDate comes from Dates, its Date is a group key, so exact equality
                // picks that day's meetings.
                var meetings = GroupCollection.Where(r => r.Key == SelectedDate.Date).SelectMany(r => r)
                    .ToList();
                Meetings = new ObservableCollection<MeetingModel>(meetings);
            }
    
            /// <summary>
            /// The bookmark on a meeting keeps a reminder for it on this device, or drops it.
            /// </summary>
            public ICommand BookmarkCommand => new Command<MeetingModel>(meeting =>
            {
                // The flag flips only on success: a reminded meeting goes through
                // RemoveReminderFromMeeting, any other through AddReminderToMeeting, and a false
                // result leaves the bookmark as it was.
                if (meeting.IsUserReminded ? meetingManager.RemoveReminderFromMeeting(_eventId, meeting) : meetingManager.AddReminderToMeeting(_eventId, meeting))
                    meeting.IsUserReminded = !meeting.IsUserReminded;
            });

            public ICommand GotoDetailsViewCommand => new AsyncCommand<MeetingModel>(async model =>
            {
                // A null PageTitle is sent as an empty string.
                var navigationModel = new NavigationModel<MeetingModel>(model, PageTitle ?? "");
                await NavigationService.NavigateToAsync<MeetingsDetailsViewModel>(navigationModel);
            });
    
            private CalendarDate SelectMeetingDate()
            {
                try
                {
                    // Picks today if it has meetings; else the last date when now is on or after
                    // it; else the first. With dates 3, 4 and 5: today 4 gives 4, today 10 gives
                    // 5, today 1 gives 3; with dates 3 and 5, today 4 gives 3.
                    if (Dates.Any(x => x.Date.Date == DateTime.Now.Date))
                        return Dates.FirstOrDefault(x => x.Date.Date == DateTime.Now.Date);
                    if (DateTime.Now >= Dates.LastOrDefault().Date) return Dates.LastOrDefault();
                    return Dates.FirstOrDefault();
                }
                catch (Exception e)
                {
                    // LoadData calls this only with a non-empty Dates; on an empty one the
                    // comparison throws and this returns null.
                    Crashes.TrackError(e);
                    return Dates.FirstOrDefault();
                }
            }
    
    
            /// <summary>
            /// Repeats the InitializeAsync load with the stored event id and time zone, but a
            /// failure is only reported, with no popup.
            /// </summary>
            public IAsyncCommand RefreshCommand => new AsyncCommand(
                async () =>
                {
                    var referenceResults = new List<MeetingModel>();
    
                    IsBusy = true;
                    try
                    {
                        var eventAttendee = await eventAttendeeManager.GetEventAttendee(_eventId);
                        if (eventAttendee != null)
                        {
                            // Check for local meetings
                            var offlineMeetings = meetingManager.LoadOfflineMeetings(_eventId);
                            // Stored meetings are shown at once and the busy flag cleared, so the
                            // list is visible while LoadMeetings runs.
                            if (offlineMeetings.Any())
                            {
                                IsBusy = false;
                                referenceResults.AddRange(offlineMeetings.Select(meeting =>
                                    new MeetingModel(meeting, _timeZone, eventAttendee.EventAttendeeId)));
                                
                                LoadData(referenceResults);
                            }
    
                            var response = await meetingManager.LoadMeetings(_eventId, eventAttendee.EventAttendeeId);
                            // A null response keeps the offline list, which is stored and loaded
                            // again below; a non-null one replaces it entirely.
                            if (response != null)
                            {
                                referenceResults = new List<MeetingModel>();
                                referenceResults.AddRange(response.Select(meeting =>
                                    new MeetingModel(meeting, _timeZone, eventAttendee.EventAttendeeId)));
                            }
                        }
                        else
                        {
                            await OpenGenericPopupModal(null,
                                "Unable to get event attendee details. Please try again", ModalType.Error,
                                "", false);
                        }
                    }
                    catch (Exception e)
                    {
                        Crashes.TrackError(e, new Dictionary<string, string> { {"report", "failed to load meetings list view"} });
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                    // Runs after the finally block, so a missing attendee or a failure still loads
                    // a list: empty, or the offline meetings if they were read, and an empty one
                    // sets ShowNoResults.
                    ReferenceResults = referenceResults;
                    LoadData(referenceResults);
                });
    
        #endregion 
    
        #region methods
    
            public override async Task InitializeAsync(object navigationData)
            {
                var referenceResults = new List<MeetingModel>();
    
                // The analytics task is not awaited, so loading does not wait for it.
                AnalyticService.SendFlockAnalyticAsync(App.EventId, PageType.Meeting, "");
                
                // Any other navigation data returns here, leaving the event id unset and
                // SearchCommand unassigned.
                if (!(navigationData is NavigationModel<string> model)) return;
                PageTitle = model.Title;
                SetGridName(PageTitle);
                _eventId = model.EventId;
                _timeZone = model.Timezone;
                IsBusy = true;
                try
                {
                    var eventAttendee = await eventAttendeeManager.GetEventAttendee(model.EventId);
                    if (eventAttendee != null)
                    {
                        // Check for local meetings
                        var offlineMeetings = meetingManager.LoadOfflineMeetings(model.EventId);
                        if (offlineMeetings.Any())
                        {
                            IsBusy = false;
                            referenceResults.AddRange(offlineMeetings.Select(meeting =>
                                new MeetingModel(meeting, model.Timezone, eventAttendee.EventAttendeeId)));
                            
                            LoadData(referenceResults);
                        }
    
                        var response = await meetingManager.LoadMeetings(model.EventId, eventAttendee.EventAttendeeId);
                        if (response != null)
                        {
                            referenceResults = new List<MeetingModel>();
                            referenceResults.AddRange(response.Select(meeting =>
                                new MeetingModel(meeting, model.Timezone, eventAttendee.EventAttendeeId)));
                        }
                    }
                    else
                    {
                        await OpenGenericPopupModal(null,
                            "Unable to get event attendee details. Please try again", ModalType.Error,
                            "", false);
                    }
                }
                catch (Exception e)
                {
                    Crashes.TrackError(e, new Dictionary<string, string> { {"report", "failed to load meetings list view"} });
                    // Unlike RefreshCommand, a failure here also opens an error popup carrying the
                    // exception.
                    await OpenGenericPopupModal(e, "", ModalType.Error);
                }
                finally
                {
                    IsBusy = false;
                }
                ReferenceResults = referenceResults;
                LoadData(referenceResults);
                // Assigned last, so SearchTerm changes before loading ends trigger nothing. Each
                // search filters the full ReferenceResults by Title and regroups the matches, so
                // the date strip shows only days with matches, and an empty term restores the
                // whole list.
                SearchCommand = new Command<string>((s) =>
                {
                    var items = Search(s, ReferenceResults, "Title");
                    LoadData(items);
                });
            }
    
    
        #endregion
    }
}
