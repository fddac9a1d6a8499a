/*
 * Shows the user's own schedule sessions grouped by start date, with a strip of dates, a track
 * filter popup and a title search. InitializeAsync takes the sessions from the navigation data,
 * keeps the full set in ReferenceResults and passes it to LoadData. LoadData groups the sessions,
 * builds Dates and picks SelectedDate. ChangeDate then fills Schedules from the matching group and
 * refreshes each session's favorite, reminder and calendar flags from the event manager.
 * Filtering, search and unbookmarking all work from ReferenceResults and end in LoadData again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Enums;
using QuavoNo.Managers.Events;
using QuavoNo.Models;
using QuavoNo.ViewModels.Base;
using QuavoNo.Views.PopUp;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using NavigationModel = QuavoNo.Models.NavigationModel<QuavoNo.Models.ScheduleModel>;
using Rg.Plugins.Popup.Services;
using System.Collections.ObjectModel;
using QuavoNo.Helpers;
using ReactiveUI;

namespace QuavoNo.ViewModels
{
    internal class UserScheduleListViewModel : BaseListViewModelBase<ScheduleModel>
    {
        /// <summary>
        /// Answers every favorite, reminder and calendar query and performs favorite changes,
        /// always keyed by _eventId.
        /// </summary>
        private readonly IEventManager _eventManager;

        #region Properties

        /// <summary>
        /// Stays empty until InitializeAsync receives a NavigationModel, so event manager calls
        /// made before then pass an empty event id.
        /// </summary>
        private string _eventId;
        private string _timeZone;
        /// <summary>
        /// One group per start date, rebuilt by LoadData; ChangeDate looks up the group whose key
        /// equals SelectedDate.Date.
        /// </summary>
        private ObservableCollection<IGrouping<DateTime, ScheduleModel>> _groupCollection;
        private ObservableCollection<CalendarDate> _dates;
        private ObservableCollection<ScheduleModel> _schedules;
        private CalendarDate _selectedDate;
        private ObservableCollection<ScheduleTrackModel> _scheduleTracks;
        private bool _filterApplied;
        private int _filterCount;
        #endregion

        public override string PageAnalytics => "My Schedule List View";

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

        public UserScheduleListViewModel(IEventManager eventManager)
        {
            _eventId = string.Empty;
            _timeZone = string.Empty;

            _eventManager = eventManager;
            SelectedDate = new CalendarDate();
            Dates = new ObservableCollection<CalendarDate>();
            Schedules = new ObservableCollection<ScheduleModel>();
            GroupCollection = new ObservableCollection<IGrouping<DateTime, ScheduleModel>>();
            ScheduleTracks = new ObservableCollection<ScheduleTrackModel>();
        }

        #region Commands

        /// <summary>
        /// The session is marked subscribed and the phone vibrates for 200 ms only when the manager
        /// reports success; a thrown error is tracked and shown in an error popup. Each read of
        /// this property builds a new Command.
        /// </summary>
        public ICommand FavoriteCommand => new Command<ScheduleModel>(async schedule =>
        {
            try
            {
                if (_eventManager.FavoriteSchedule(_eventId, schedule))
                {
                    schedule.IsUserSubscribed = true;
                    Vibration.Vibrate(TimeSpan.FromMilliseconds(200));
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await OpenGenericPopupModal(ex, "", ModalType.Error, "");
            }
        });

        public ICommand UnFavoriteCommand => new Command<ScheduleModel>(async schedule =>
        {
            try
            {
                if (_eventManager.UnFavoriteSchedule(_eventId, schedule))
                {
                    schedule.IsUserSubscribed = false;
                    Vibration.Vibrate(TimeSpan.FromMilliseconds(200));
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await OpenGenericPopupModal(ex, "", ModalType.Error, "");
            }
        });

        /// <summary>
        /// Toggles the bookmark. Unbookmarking also drops the session from ReferenceResults and
        /// Schedules and reloads, so it leaves this list; if it was the last one, LoadData gets an
        /// empty list and navigates back.
        /// </summary>
        public ICommand BookmarkCommand => new Command<ScheduleModel>(schedule =>
        {
            if (schedule.IsUserSubscribed)
            {
                UnFavoriteCommand.Execute(schedule);
                // Except compares by ScheduleModel equality and returns a new list, so later
                // filters and searches no longer see this session.
                ReferenceResults = ReferenceResults.Except(new List<ScheduleModel>() { schedule }).ToList();
                Schedules.Remove(schedule);

                LoadData(ReferenceResults);
            }
            else
            {
                FavoriteCommand.Execute(schedule);
            }
        });

        /// <summary>
        /// The date argument is not used; ChangeDate works only from SelectedDate as it is when the
        /// command runs.
        /// </summary>
        public ICommand ChangeDateSelectedCommand => new Command<CalendarDate>(date =>
        {
            ChangeDate();
        });

        /// <summary>
        /// Clears Selected on every date and then marks only SelectedDate. The match with group
        /// keys is exact DateTime equality, which holds for dates built by LoadData from those same
        /// keys.
        /// </summary>
        private void ChangeDate()
        {
            foreach (var item in Dates)
                item.Selected = false;

            SelectedDate.Selected = true;

            Schedules = new ObservableCollection<ScheduleModel>();
            var list = GroupCollection.Where(r => r.Key == SelectedDate.Date).SelectMany(r => r).ToList();
            foreach (var item in list)
            {
                // The flags are read from the event manager before Schedules is assigned, so the
                // view shows the stored state rather than whatever the model last held.
                item.IsUserSubscribed = _eventManager.IsScheduleFavorite(_eventId, item.Id);
                item.IsUserReminded = _eventManager.IsReminderAdded(_eventId, item.Id);
                item.IsCalendarAdded = _eventManager.IsCalenderAdded(_eventId, item.Id);
            }

            Schedules = new ObservableCollection<ScheduleModel>(list);
        }

        public ICommand GotoDetailsViewCommand => new AsyncCommand<ScheduleModel>(async (model) =>
        {
            // Replace strips every "My" in the title, so "My Schedule" becomes " Schedule", which
            // is passed on as the details page title.
            var nav = new NavigationModel(model, PageTitle.Replace("My","") ?? "");
            await NavigationService.NavigateToAsync<ScheduleDetailsViewModel>(nav);
        });

        /// <summary>
        /// Only flips the track's selection; the list is not filtered until ApplyFiltersCommand
        /// runs. The parameter must be a ScheduleTrackModel, or the cast throws.
        /// </summary>
        public ICommand ChangeSelectedFilterCommand => new Command<object>((scheduleTrack) =>
        {
            ((ScheduleTrackModel)scheduleTrack).IsSelected = !((ScheduleTrackModel)scheduleTrack).IsSelected;
            Vibration.Vibrate(TimeSpan.FromMilliseconds(200));
        });

        public ICommand SelectAllFilterCommand => new Command(() =>
        {
            foreach (var item in ScheduleTracks)
                item.IsSelected = true;
        });

        public ICommand ClearFilterCommand => new Command(() =>
        {
            foreach (var item in ScheduleTracks)
                item.IsSelected = false;
        });

        /// <summary>
        /// Deselects every track and reloads the full ReferenceResults, without closing the popup.
        /// </summary>
        public ICommand ClearAllFilterCommand => new Command(() =>
        {
            ClearFilterCommand.Execute(null);
            FilterApplied = false;

            LoadData(ReferenceResults);
        });

        public ICommand ApplyFiltersCommand => new Command(() =>
        {
            FilterSessions();

        });

        #endregion

        /// <summary>
        /// Collects, for each selected track, the sessions in ReferenceResults with that
        /// ScheduleTrackId; sessions without a track never match. For example, with track A (3
        /// sessions) and track B (2 sessions) selected, FilterCount is 5. With nothing selected,
        /// the full list is reloaded. In both cases the popup is then closed. Errors are only
        /// tracked.
        /// </summary>
        private void FilterSessions()
        {
            try
            {
                var scheduleTracks = ScheduleTracks.Where(r => r.IsSelected).ToList();
                if (scheduleTracks.Any())
                {
                    var finalList = new List<ScheduleModel>();

                    foreach (var item in scheduleTracks)
                    {
                        finalList.AddRange(ReferenceResults.Where(r => r.ScheduleTrack?.ScheduleTrackId == item.ScheduleTrackId));
                    }

                    FilterApplied = true;
                    FilterCount = finalList.Count;

                    LoadData(finalList);
                }
                else
                {
                    FilterApplied = false;
                    LoadData(ReferenceResults.ToList());
                }

                CloseCommand.Execute(null);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        /// <summary>
        /// Collects one entry per distinct track id from the sessions. Sessions are ordered by
        /// title first, so the first session in title order supplies each track object. The entries
        /// are then ordered by name, and null tracks and tracks with an empty id are dropped. An
        /// empty list is returned on error.
        /// </summary>
        private List<ScheduleTrackModel> GetScheduleFilters(List<ScheduleModel> list)
        {
            try
            {
                var trackList = list.OrderBy(r => r.Title).Select(r => r?.ScheduleTrack).DistinctBy(r => r?.ScheduleTrackId).ToList();
                // Ordering runs before the null filter, so a null track is ordered by a null name.
                trackList = trackList.OrderBy(r => r?.Name).Where(r => !string.IsNullOrEmpty(r?.ScheduleTrackId)).ToList();
                if (trackList.Any())
                    return trackList;
                return new List<ScheduleTrackModel>();
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
            return new List<ScheduleTrackModel>();
        }

        /// <summary>
        /// Groups the sessions by StartDate and builds one CalendarDate per group, holding the
        /// short day name (e.g. "Tue", which depends on the current culture), the day number and
        /// the group key.
        /// </summary>
        public override void LoadData(IEnumerable<ScheduleModel> list)
        {
            if (list == null || !list.Any())
            {
                ShowNoResults = true;

                // Not awaited, so LoadData returns at once; a search with no matches also leaves
                // the page this way.
                NavigationService.NavigateBackAsync();
                return;
            }

            var result = GetDateGrouping(list, model => model.StartDate, "StartDate");

            GroupCollection = new ObservableCollection<IGrouping<DateTime, ScheduleModel>>(result);

            ShowNoResults = !GroupCollection.Any();

            var dates = new List<CalendarDate>();

            if (GroupCollection.Any())
            {
                foreach (var group in GroupCollection)
                {
                    dates.Add(new CalendarDate()
                    {
                        DayShortName = group.Key.ToString("ddd"),
                        Day = group.Key.Day,
                        Date = group.Key
                    });
                }

                Dates = new ObservableCollection<CalendarDate>(dates);

                SelectedDate = SelectSessionDate();
            }
            else
            {
                Dates = new ObservableCollection<CalendarDate>(dates);
                Schedules = new ObservableCollection<ScheduleModel>();
            }
        }

        /// <summary>
        /// Returns today's date if it is in the strip. Otherwise it returns the last date once now
        /// is on or after it, and the first date in every other case. For example, with dates 3, 4
        /// and 5: on the 4th it returns 4, on the 7th it returns 5, and on the 1st it returns 3.
        /// With dates 3 and 5 on the 4th, it returns 3.
        /// </summary>
        private CalendarDate SelectSessionDate()
        {
            try
            {
                if (Dates.Any(x => x.Date.Date == DateTime.Now.Date))
                {
                    return Dates.FirstOrDefault(x => x.Date.Date == DateTime.Now.Date);
                }
                else
                {
                    if (DateTime.Now >= Dates.LastOrDefault().Date)
                        return Dates.LastOrDefault();

                    return Dates.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                return Dates.FirstOrDefault();
            }
        }

        /// <summary>
        /// FilterCommand is built before loading, so it exists even if loading throws. Navigation
        /// data that is not a NavigationModel leaves the list empty, and LoadData then navigates
        /// back.
        /// </summary>
        public override async System.Threading.Tasks.Task InitializeAsync(object navigationData)
        {
            FilterCommand = new Command(() =>
            {
                ErrorText = string.Empty;
                // Recomputed from ReferenceResults each time the popup opens. The entries are the
                // sessions' own track objects, so IsSelected set on them earlier stays set.
                ScheduleTracks = new ObservableCollection<ScheduleTrackModel>(GetScheduleFilters(ReferenceResults.ToList()));

                // The popup is bound to this view model, so its track toggles and filter commands
                // act on this instance's ScheduleTracks.
                PopupNavigation.Instance.PushAsync(new SessionFilterView()
                {
                    BindingContext = this
                });
            });
            try
            {
                var list = new List<ScheduleModel>();

                if (navigationData is NavigationModel model)
                {
                    PageTitle = model.Title;
                    SetGridName(PageTitle);

                    _eventId = model.EventId;
                    _timeZone = model.Timezone;
                    list = model.Items;
                }

                ReferenceResults = list;
                LoadData(list);

                SearchCommand = new Command<string>(s =>
                {
                    // Searches the full ReferenceResults by Title, not the currently filtered
                    // list, so a search discards any applied track filter's results.
                    var results = Search(s, ReferenceResults, new[] { "Title" });
                    LoadData(results);
                });

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }
    }
}
