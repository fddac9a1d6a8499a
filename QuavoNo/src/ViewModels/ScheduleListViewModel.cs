using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Controls;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Managers.Events;
using QuavoNo.Models;
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models.Attendee;
using QuavoNo.Models.Models.Schedule;
using QuavoNo.Models.Models.Track;
using QuavoNo.Services.Attendee;
using QuavoNo.ViewModels.Base;
using QuavoNo.Views;
using QuavoNo.Views.PopUp;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Rg.Plugins.Popup.Services;
using Sharpnado.TaskMonitor;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QuavoNo.ViewModels
{
    /**
     * A view-model for the schedules
     */
    public class ScheduleListViewModel : BaseListViewModelBase<ScheduleModel>
    {
        #region Private Variables

        private readonly IEventManager _eventManager;
        private readonly IEventAttendeeService eventAttendeeService;
        private string _eventId;
        private string _timeZone;
        private ObservableCollection<IGrouping<DateTime, ScheduleModel>> _groupCollection;
        private ObservableCollection<CalendarDate> _dates;
        private ObservableCollection<ScheduleModel> _schedules;
        private CalendarDate _selectedDate;
        private ObservableCollection<ScheduleTrackModel> _scheduleTracks;
        private bool _filterApplied;
        private int _filterCount;

        #endregion

        #region "Getters || Setters"

        //Analytics
        public override string PageAnalytics { get { return "Schedule List View"; } }

        public ObservableCollection<IGrouping<DateTime, ScheduleModel>> GroupCollection
        {
            get => _groupCollection;
            set => this.RaiseAndSetIfChanged(ref _groupCollection, value);
        }

        public ObservableCollection<CalendarDate> Dates
        {
            get => _dates;
            set => this.RaiseAndSetIfChanged(ref _dates, value);
        }

        public ObservableCollection<ScheduleModel> Schedules
        {
            get => _schedules;
            set => this.RaiseAndSetIfChanged(ref _schedules, value);
        }

        public CalendarDate SelectedDate
        {
            get => _selectedDate;
            set => this.RaiseAndSetIfChanged(ref _selectedDate, value);
        }

        public ObservableCollection<ScheduleTrackModel> ScheduleTracks
        {
            get => _scheduleTracks;
            set => this.RaiseAndSetIfChanged(ref _scheduleTracks, value);
        }

        public bool FilterApplied
        {
            get => _filterApplied;
            set => this.RaiseAndSetIfChanged(ref _filterApplied, value);
        }

        public int FilterCount
        {
            get => _filterCount;
            set => this.RaiseAndSetIfChanged(ref _filterCount, value);
        }

        [Reactive]
        public bool HasUserSessions { get; set; }

        #endregion

        #region "Constructor"

        /// <summary>
        /// The view-model constructor
        /// </summary>
        public ScheduleListViewModel(IEventManager eventManager, IEventAttendeeService eventAttendeeService)
        {
            _eventId = string.Empty;
            _timeZone = string.Empty;
            this._eventManager = eventManager;
            this.eventAttendeeService = eventAttendeeService;
            SelectedDate = new CalendarDate();
            Dates = new ObservableCollection<CalendarDate>();
            Schedules = new ObservableCollection<ScheduleModel>();
            GroupCollection = new ObservableCollection<IGrouping<DateTime, ScheduleModel>>();
            ScheduleTracks = new ObservableCollection<ScheduleTrackModel>();
        }

        #endregion

        #region Commands

        /// <summary>
        /// <para>Command that allows the attendee to </para>
        /// <para>favorite the method</para>
        /// </summary>
        public ICommand FavoriteCommand =>
            new Command<ScheduleModel>(async (schedule) =>
            {
                try
                {
                    // The flag and the vibration follow only a true return from the manager. A
                    // false return leaves the session's bookmark state unchanged.
                    var success = _eventManager.FavoriteSchedule(_eventId, schedule);
                    if (success)
                    {
                        schedule.IsUserSubscribed = true;
                        Vibration.Vibrate(TimeSpan.FromMilliseconds(200));
                    }

                    // The first-bookmark popup shows once per event, after a bookmark was made. The
                    // alert is recorded before the popup opens, so a failed popup never shows again.
                    if (success && !_eventManager.IsUserAlerted(_eventId))
                    {
                        _eventManager.RegisterUserAlerted(_eventId);
                        await OpenGenericPopupModal(null,
                                                    "You’ve just made your first bookmark. Add more by clicking on the add icon.",
                                                    ModalType.Success, string.Empty, false);
                    }
                }
                catch (Exception exception)
                {
                    Crashes.TrackError(exception);
                    await OpenGenericPopupModal(exception, string.Empty, ModalType.Error, string.Empty, false);
                }
            });

        /// <summary>
        /// <para>Command that allows the attendee to </para>
        /// <para>un-favorite the method</para>
        /// </summary>
        public ICommand UnFavoriteCommand =>
            new Command<ScheduleModel>(async (schedule) =>
            {
                try
                {
                    //Call the event manager to un-favorite the schedule
                    if (_eventManager.UnFavoriteSchedule(_eventId, schedule))
                    {
                        schedule.IsUserSubscribed = false;
                        Vibration.Vibrate(TimeSpan.FromMilliseconds(200));
                    }
                }
                catch (Exception exception)
                {
                    Crashes.TrackError(exception);
                    await OpenGenericPopupModal(exception, string.Empty, ModalType.Error, string.Empty, false);
                }
            });

        /// <summary>
        /// <para>Command that allows the attendee to </para>
        /// <para>favorite or un-favorite the method</para>
        /// </summary>
        public ICommand BookmarkCommand =>
            new Command<ScheduleModel>((schedule) =>
            {
                if (schedule.IsUserSubscribed)
                {
                    UnFavoriteCommand.Execute(schedule);
                }
                else
                {
                    FavoriteCommand.Execute(schedule);
                }

                // FavoriteCommand and UnFavoriteCommand are async and are not awaited here, so the
                // flag is read right after they are started. The manager call and the
                // IsUserSubscribed change come before their first await, so the new state is
                // already visible at this point.
                HasUserSessions = GroupCollection.Any(r => r.Any(a => a.IsUserSubscribed));
            });

        /// <summary>
        /// <para>Command that allows the attendee to </para>
        /// <para>navigate to the subscribed schedule pages</para>
        /// </summary>
        public ICommand ShowSubscribedSchedulesCommand =>
            new Command(async () =>
            {
                await GotoSubscribedSchedulePages();
            });

        /// <returns>a reference task or no task</returns>
        private async Task GotoSubscribedSchedulePages()
        {
            // Only sessions in the current GroupCollection are collected. While a filter or search
            // is active, hidden bookmarks are left out.
            var subscribedSchedules =
                GroupCollection.SelectMany(r => r.Where(a => a.IsUserSubscribed == true)).ToList();

            if (subscribedSchedules.Any())
            {
                await NavigationService.NavigateToAsync<UserScheduleListViewModel>(
                    new NavigationModel<ScheduleModel>(subscribedSchedules, new List<string>(),
                                                       $"My {PageTitle}", _eventId, _timeZone));
            }
            else
            {
                await OpenGenericPopupModal(null, $"Your {PageTitle} is empty.", ModalType.Error,
                                            string.Empty, false);
            }
        }

        /// <summary>
        /// <para>Command that allows a user to</para>
        /// <para>change the current selected date</para>
        /// </summary>
        public ICommand ChangeDateSelectedCommand =>
            new Command<CalendarDate>((date) =>
            {
                ChangeDate();
            });

        private void ChangeDate()
        {
            //Get the schedules associated with the current date
            foreach (var tab in Dates)
            {
                // Every tab is cleared first so that only SelectedDate stays marked. SelectedDate
                // must be one of the instances in Dates for the mark to show.
                tab.Selected = false;
            }

            SelectedDate.Selected = true;
            // A new empty collection is assigned first, so bindings see a change even when the
            // same day is chosen again.
            Schedules = new ObservableCollection<ScheduleModel>();

            var schedules =
                GroupCollection
                    .Where(r => r.Key == SelectedDate.Date).SelectMany(r => r).ToList();

            ReadStoredFlags(schedules);

            //Add schedules to collectionview for display
            Schedules = new ObservableCollection<ScheduleModel>(schedules);
        }

        private void ReadStoredFlags(IEnumerable<ScheduleModel> schedules)
        {
            foreach (var schedule in schedules)
            {
                // Bookmark, reminder and calendar flags are read from the event manager for the
                // whole list when it loads and again on each day change, because they may have
                // changed on other screens.
                schedule.IsUserSubscribed = _eventManager.IsScheduleFavorite(_eventId, schedule.Id);
                schedule.IsUserReminded = _eventManager.IsReminderAdded(_eventId, schedule.Id);
                schedule.IsCalendarAdded = _eventManager.IsCalenderAdded(_eventId, schedule.Id);
            }
        }

        /// <summary>
        /// <para>Command that allows a user to </para>
        /// <para>navigate to the specified schedule details</para>
        /// </summary>
        public ICommand GotoDetailsViewCommand => new AsyncCommand<ScheduleModel>(
                async (model) =>
                {
                    //Pass an empty title when none is set
                    var navigationModel = new NavigationModel<ScheduleModel>(model, PageTitle ?? "");
                    await NavigationService.NavigateToAsync<ScheduleDetailsViewModel>(navigationModel);
                });

        /// <summary>
        /// <para>Command that allows a user to</para>
        /// <para>change the filter selected</para>
        /// </summary>
        public ICommand ChangeSelectedFilterCommand =>
            new Command<object>((scheduleTrack) =>
            {
                ((ScheduleTrackModel) scheduleTrack).IsSelected = !((ScheduleTrackModel) scheduleTrack).IsSelected;

                Vibration.Vibrate(TimeSpan.FromMilliseconds(200));
            });

        /// <summary>
        /// <para>Command that allows a user to</para>
        /// <para>Select all filters</para>
        /// </summary>
        public ICommand SelectAllFilterCommand =>
            new Command(() =>
            {
                //Select every track
                foreach (var track in ScheduleTracks)
                {
                    track.IsSelected = true;
                }
            });

        /// <summary>
        /// <para>Command that allows a user to</para>
        /// <para>clear selected filter</para>
        /// </summary>
        public ICommand ClearFilterCommand =>
            new Command(() =>
            {
                //Deselect every track
                foreach (var track in ScheduleTracks)
                {
                    track.IsSelected = false;
                }
            });

        /// <summary>
        /// <para>Command that allows a user to</para>
        /// <para>clear all filters and show every schedule</para>
        /// </summary>
        public ICommand ClearAllFilterCommand =>
            new Command(() =>
            {
                ClearFilterCommand.Execute(null);
                FilterApplied = false;
                // The full unfiltered reference list is restored, which also discards any search
                // text that was applied.
                LoadData(ReferenceResults);
            });

        /// <summary>
        /// <para>Command that allows a user to</para>
        /// <para>apply the selected filters</para>
        /// </summary>
        public ICommand ApplyFiltersCommand =>
            new Command(() =>
            {
                FilterSessions();
            });

        private void FilterSessions()
        {
            try
            {
                var selectedTracks = ScheduleTracks.Where(r => r.IsSelected).ToList();

                if (selectedTracks.Any())
                {
                    var filteredSchedule = new List<ScheduleModel>();

                    foreach (var scheduleTrack in selectedTracks)
                    {
                        // A session in several selected tracks is added once per track. The
                        // Distinct call below removes the repeats, so FilterCount counts each
                        // session once. For example, one session in two selected tracks plus one
                        // other match gives 3 adds and a count of 2.
                        filteredSchedule.AddRange(ReferenceResults.Where(r => r.Tracks.Any(x => x.ScheduleTrackId == scheduleTrack.ScheduleTrackId)));
                    }

                    // Distinct uses ScheduleModel's own equality. The duplicates are the same
                    // instances from ReferenceResults, so reference equality is enough here.
                    filteredSchedule = filteredSchedule.Distinct().ToList();

                    FilterApplied = true;
                    FilterCount = filteredSchedule.Count;
                    LoadData(filteredSchedule);
                }
                else
                {
                    FilterApplied = false;
                    // With no track selected, applying acts as a clear. The full reference list is
                    // shown and FilterApplied is reset.
                    LoadData(ReferenceResults.ToList());
                }

                // The filter popup closes only after the list has been reloaded. If an exception
                // occurs it stays open, and the error is only tracked.
                CloseCommand.Execute(null);
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
            }
        }

        private List<ScheduleTrackModel> GetScheduleFilters(List<ScheduleModel> list)
        {
            try
            {
                //Get all available filters
                var trackLists = list.OrderBy(r => r.Title).Select(r => r?.Tracks).ToList();
                var tracks = new List<ScheduleTrackModel>();

                foreach (var trackList in trackLists)
                {
                    foreach (var scheduleTrackModel in trackList)
                    {
                        tracks.Add(scheduleTrackModel);
                    }
                }

                //Get only the first occurring track
                tracks = tracks.DistinctBy(r => r.ScheduleTrackId).ToList();

                //Remove any schedule tracks that do not have an id
                tracks = tracks.OrderBy(r => r.Name).Where(r => !string.IsNullOrEmpty(r?.ScheduleTrackId)).ToList();

                if (tracks.Any())
                    return tracks;
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
            }

            return new List<ScheduleTrackModel>();
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// <para>Load the given list to th view</para>
        /// </summary>
        /// <param name="list">the list to display to the view</param>
        public override void LoadData(IEnumerable<ScheduleModel> list)
        {
            //Return something empty to prevent any issues
            if (list == null)
            {
                ShowNoResults = true;
                return;
            }

            //Insert the Items and Group them by date and time the view can display
            GroupCollection = new ObservableCollection<IGrouping<DateTime, ScheduleModel>>
                (GetDateGrouping(list, (model) => model.StartDate, "StartDate"));

            /* Show No Results
             * This allows the view the click action to display no results
             * if no grouped items are displayed
             */
            ShowNoResults = !GroupCollection.Any();

            //Grab the associated dates attached to the schedules
            List<CalendarDate> dates = new List<CalendarDate>();

            if (GroupCollection.Any())
            {
                foreach (var day in GroupCollection)
                {
                    dates.Add(new CalendarDate
                    {
                        DayShortName = day.Key.ToString("ddd"),
                        Day = day.Key.Day,
                        Date = day.Key
                    });
                }

                //Set the collection, the collection binds to a collectionview
                Dates = new ObservableCollection<CalendarDate>(dates);
                //Select the first date to show
                SelectedDate = SelectSessionDate();
            }
            else
            {
                //Clear the dates
                Dates = new ObservableCollection<CalendarDate>(dates);
                //Show No results
                Schedules = new ObservableCollection<ScheduleModel>();
            }
        }

        /// <summary>
        /// <para>Get the first date of the sesssion</para>
        /// </summary>
        /// <returns>the first date of the event sessions</returns>
        private CalendarDate SelectSessionDate()
        {
            try
            {
                //Prefer today's date if present
                if (Dates.Any(x => x.Date.Date == DateTime.Now.Date))
                {
                    return Dates.FirstOrDefault(x => x.Date.Date == DateTime.Now.Date);
                }

                // The last date is compared at its own time, here the group key. For example, a
                // key at midnight is reached as soon as that day starts.
                if (DateTime.Now >= Dates.LastOrDefault().Date)
                {
                    return Dates.LastOrDefault();
                }

                return Dates.FirstOrDefault();
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                return Dates.FirstOrDefault();
            }
        }

        /// <summary>
        /// Initialize the schedule list view
        /// </summary>
        /// <param name="navigationData">The parameterized model or string sent by the previous view</param>
        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                //analytic
                AnalyticService.SendFlockAnalyticAsync(App.EventId, PageType.Session);

                //Setup Filter
                FilterCommand = new Command(() =>
                {
                    ErrorText = string.Empty;
                    // Tracks are rebuilt from the full reference list each time the popup opens,
                    // so earlier selections are dropped.
                    ScheduleTracks = new ObservableCollection<ScheduleTrackModel>
                    (GetScheduleFilters(ReferenceResults.ToList()));

                    //Show Modal
                    PopupNavigation.Instance.PushAsync(new SessionFilterView { BindingContext = this }, true);
                });
                
                //Get the navigation data and format to the draw the page
                var list = new List<ScheduleModel>();

                //Check to see what navigation model is being passed from
                if (navigationData is NavigationModel<Schedule> navigation)
                {
                    //Set name if any
                    PageTitle = navigation.Title;
                    SetGridName(PageTitle);

                    _eventId = navigation.EventId;
                    _timeZone = navigation.Timezone;

                    //Check to see if an attendee selected a tag
                    //If so, filter the results based on it
                    if (navigation.Tags != null && navigation.Tags.Any())
                    {
                        foreach (var tag in navigation.Tags)
                        {
                            var items = navigation
                                        .Items.Where(schedule => schedule.Tags.Any(r => string.Equals(r.Name, tag, StringComparison.CurrentCultureIgnoreCase))).ToList();

                            list.AddRange(items.Select((schedule) => new ScheduleModel(schedule, _timeZone)));
                        }
                        // A session carrying several of the tags is kept once.
                        list = list.DistinctBy(r => r.Id).ToList();
                    }
                    else
                    {
                        list.AddRange(navigation.Items.Select((schedule) => new ScheduleModel(schedule, _timeZone)));
                    }
                }
                else if (navigationData is NavigationModel<string> navList)
                {
                    //Set name if any
                    PageTitle = navList.Title;
                    SetGridName(PageTitle);

                    _eventId = navList.EventId;
                    _timeZone = navList.Timezone;

                    try
                    {
                        IsBusy = true;

                        // The personal schedule needs the attendee record first. A null attendee
                        // or a failed customization response leaves the list empty.
                        EventAttendee eventAttendee = await eventAttendeeService.GetEventAttendee(navList.EventId);

                        if (eventAttendee != null)
                        {

                            EventAttendeeScheduleCustomization customizationsResponse =
                                await eventAttendeeService.GetEventAttendeeScheduleCustomizationsAsync(eventAttendee.EventAttendeeId);

                            if (customizationsResponse != null)
                            {
                                if (customizationsResponse.Succeeded)
                                {
                                    list.AddRange(customizationsResponse.Data.Select((schedule) => new ScheduleModel(schedule, _timeZone)));
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Crashes.TrackError(e, new Dictionary<string, string>
                        {
                            {"report", "failed to load custom attendee schedules"}
                        });
                    }
                    finally
                    {
                        // Always cleared, even after an exception, so the busy indicator can't
                        // stay on after the personal schedule load.
                        IsBusy = false;
                    }
                }

                ReadStoredFlags(list);

                //Set the reference before binding
                ReferenceResults = list;

                //Load Objects to the screen
                LoadData(list);

                //Enable search filter
                SearchCommand = new Command<string>((s) =>
                 {
                     // The search always starts from the full reference list, so an active track
                     // filter is not kept.
                     var searchList = Search(s, ReferenceResults, new[] { "Title" });
                     LoadData(searchList);
                 });

                // Runs on every new GroupCollection, including after search and filter, so
                // HasUserSessions follows the visible groups rather than all sessions. It's
                // subscribed only after the first LoadData, so that first value arrives when the
                // subscription is made.
                this.WhenAnyValue(r => r.GroupCollection)
                    .Subscribe(r =>
                               {
                                   if (r.Any(b => b.Any(a => a.IsUserSubscribed)))
                                   {
                                       HasUserSessions = true;
                                   }
                                   else
                                   {
                                       HasUserSessions = false;
                                   }
                               });
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
            }
        }

        #endregion
    }
}
