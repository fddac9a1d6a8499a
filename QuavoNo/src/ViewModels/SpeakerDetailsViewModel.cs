/*
 * Shows one speaker's details and the sessions they give. InitializeAsync runs first. It loads the
 * saved rating, groups the speaker's sessions by calendar day into GroupCollection, builds one
 * CalendarDate per day in Dates, and picks a starting SelectedDate. Schedules, the list the view
 * shows, is filled only by ChangeDate, using the groups and SelectedDate. The bookmark commands
 * call IEventManager and update the session models' flags in place. OpenRatingCommand keeps Rating
 * and the private comment in step with the rating popup.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Enums;
using QuavoNo.Managers.Events;
using QuavoNo.Managers.Rating;
using QuavoNo.Models;
using QuavoNo.Models.Enums;
using QuavoNo.ViewModels.Base;
using Microsoft.AppCenter.Crashes;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QuavoNo.ViewModels
{
    public class SpeakerDetailsViewModel : BaseDetailsViewModelBase<SpeakerModel>
    {
        private readonly IRatingManager ratingManager;
        private readonly IEventManager _eventManager;
        private string _ratingComment;
        /// <summary>
        /// Session groups keyed by the day at midnight, in ascending day order; ChangeDate looks up
        /// the selected day here.
        /// </summary>
        private ObservableCollection<IGrouping<DateTime, ScheduleModel>> _groupCollection;
        private ObservableCollection<CalendarDate> _dates;
        private ObservableCollection<ScheduleModel> _schedules;
        private CalendarDate _selectedDate;

        public override string PageAnalytics => "Speaker Details View";

        /// <summary>
        /// The collections and SelectedDate are set to empty instances here, so bindings and
        /// ChangeDate see non-null values before InitializeAsync runs.
        /// </summary>
        public SpeakerDetailsViewModel(IRatingManager ratingManager, IEventManager eventManager)
        {
            this.ratingManager = ratingManager;
            _eventManager = eventManager;
            SelectedDate = new CalendarDate();
            Dates = new ObservableCollection<CalendarDate>();
            Schedules = new ObservableCollection<ScheduleModel>();
            GroupCollection = new ObservableCollection<IGrouping<DateTime, ScheduleModel>>();
        }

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

        [Reactive] public bool ShowDates { get; set; }

        public override Task InitializeAsync(object navigationData)
        {
            Detail = navigationData as SpeakerModel;

            AnalyticService.SendFlockAnalyticAsync(App.EventId, PageType.Speaker,
                Detail.Id);

            // The rating is stored per event, speaker id and rating type; the comment is kept
            // private so OpenRatingCommand can prefill the popup with it.
            var rating = ratingManager.GetRating(App.EventId, Detail.Id, FlockRatingType.Speaker);
            _ratingComment = rating.Comment;
            Rating = rating.Rating;


            if (Detail != null)
            {
                PageTitle = Detail.FullName;
            }
            // Sessions are ordered by StartDate and grouped by day, so GroupCollection and the
            // Dates built from it run from the earliest day to the latest.
            GroupCollection = new ObservableCollection<IGrouping<DateTime, ScheduleModel>>(GetDateGrouping(Detail?.Sessions, c => c.StartDate, "StartDate"));
            var dates = new List<CalendarDate>();
            if (GroupCollection.Any())
            {
                foreach (var group in GroupCollection)
                {
                    // "ddd" formats the day key as the short day name in the current culture.
                    dates.Add(new CalendarDate { DayShortName = group.Key.ToString("ddd"), Day = group.Key.Day, Date = group.Key });
                }

                Dates = new ObservableCollection<CalendarDate>(dates);
                SelectedDate = SelectSessionDate();
            }
            else
            {
                Dates = new ObservableCollection<CalendarDate>(dates);
                Schedules = new ObservableCollection<ScheduleModel>();
            }

            // The day strip is shown only when sessions fall on at least two different days; one
            // day needs no picker.
            ShowDates = Dates.Any() && Dates.Count > 1;

            return base.InitializeAsync(navigationData);
        }

        /// <summary>
        /// Every read of a command property builds a new Command instance. This one redraws the
        /// schedule for the current SelectedDate.
        /// </summary>
        public ICommand ChangeDateSelectedCommand => new Command<CalendarDate>(date =>
        {
            ChangeDate();
        });

        /// <summary>
        /// Clears the selection flag on every date, then marks SelectedDate. It then rebuilds
        /// Schedules from the matching group and refreshes each session's favourite, reminder and
        /// calendar flags from the event manager.
        /// </summary>
        private void ChangeDate()
        {
            foreach (var date in Dates)
            {
                date.Selected = false;
            }

            SelectedDate.Selected = true;
            // Schedules is cleared first, so the view drops the old day's rows before the
            // refreshed list is assigned.
            Schedules = new ObservableCollection<ScheduleModel>();

            // Keys are midnight values and SelectedDate.Date comes from one of those keys, so
            // equality finds exactly that day's group.
            var schedules = GroupCollection.Where(r => r.Key == SelectedDate.Date).SelectMany(r => r).ToList();

            foreach (var schedule in schedules)
            {
                schedule.IsUserSubscribed = _eventManager.IsScheduleFavorite(App.EventId, schedule.Id);
                schedule.IsUserReminded = _eventManager.IsReminderAdded(App.EventId, schedule.Id);
                schedule.IsCalendarAdded = _eventManager.IsCalenderAdded(App.EventId, schedule.Id);
            }

            Schedules = new ObservableCollection<ScheduleModel>(schedules);
        }

        /// <summary>
        /// Picks today if a session day matches it. If today is on or after the last session day,
        /// the last day is chosen, otherwise the first. For example, with days Mon 10 and Tue 11:
        /// on Wed 12 this returns Tue 11, and on Sun 9 it returns Mon 10.
        /// </summary>
        private CalendarDate SelectSessionDate()
        {
            try
            {
                // It is only called when GroupCollection has groups, so Dates is not empty here.
                if (Dates.Any(x => x.Date.Date == DateTime.Now.Date))
                    return Dates.FirstOrDefault(x => x.Date.Date == DateTime.Now.Date);
                if (DateTime.Now >= Dates.LastOrDefault().Date)
                    return Dates.LastOrDefault();
                return Dates.FirstOrDefault();
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                return Dates.FirstOrDefault();
            }
        }

        public ICommand FavoriteCommand => new Command<ScheduleModel>(async schedule =>
        {
            try
            {
                // The flag and the 200 ms vibration happen only when the manager reports the
                // bookmark was added.
                if (_eventManager.FavoriteSchedule(App.EventId, schedule))
                {
                    schedule.IsUserSubscribed = true;
                    Vibration.Vibrate(TimeSpan.FromMilliseconds(200));
                }

                // The first-bookmark popup appears once per event. The alert is registered before
                // the popup is awaited.
                if (!_eventManager.IsUserAlerted(App.EventId))
                {
                    _eventManager.RegisterUserAlerted(App.EventId);
                    await OpenGenericPopupModal(null,
                        "You’ve just made your first bookmark. Add more by clicking on the add icon.",
                        ModalType.Success, "", false);
                }
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                await OpenGenericPopupModal(e, "", ModalType.Error, "", false);
            }
        });

        public ICommand UnFavoriteCommand => new Command<ScheduleModel>(async schedule =>
        {
            try
            {
                if (_eventManager.UnFavoriteSchedule(App.EventId, schedule))
                {
                    schedule.IsUserSubscribed = false;
                    Vibration.Vibrate(TimeSpan.FromMilliseconds(200));
                }
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                await OpenGenericPopupModal(e, "", ModalType.Error, "", false);
            }
        });

        /// <summary>
        /// Toggles between the two commands below, based on the session's current IsUserSubscribed
        /// flag.
        /// </summary>
        public ICommand BookmarkCommand => new Command<ScheduleModel>(schedule =>
        {
            if (schedule.IsUserSubscribed)
                UnFavoriteCommand.Execute(schedule);
            else
                FavoriteCommand.Execute(schedule);
        });

        public ICommand GotoDetailsViewCommand => new AsyncCommand<ScheduleModel>(async model =>
        {
            var navigationModel = new NavigationModel<ScheduleModel>(model, "bookmark");
            await NavigationService.NavigateToAsync<ScheduleDetailsViewModel>(navigationModel);
        });

        /// <summary>
        /// Sorts by the order function, then groups by the named property. The property is read by
        /// reflection, turned into a string, parsed back into a DateTime and cut to its date. For
        /// example, sessions at 09:00 and 14:00 on the same day share one key at midnight. A null
        /// list gives no groups.
        /// </summary>
        private IEnumerable<IGrouping<DateTime, ScheduleModel>> GetDateGrouping(IEnumerable<ScheduleModel> list,
            Func<ScheduleModel, DateTime> order, string propertyName)
        {
            if (list == null)
            {
                return new List<IGrouping<DateTime, ScheduleModel>>();
            }

            return list.OrderBy(order).GroupBy(c =>
                DateTime.Parse(c.GetType().GetProperty(propertyName)?.GetValue(c).ToString()).Date);
        }
        
        public IAsyncCommand OpenRatingCommand => new AsyncCommand(async () =>
        {
            var rating = await OpenGenericPopupWithQuestionAndRating(App.EventId, Detail.Id, Rating, FlockRatingType.Speaker,_ratingComment);
            // A null result clears the stored comment but keeps the previous Rating.
            if (rating != null)
            {
                Rating = rating.Rating;
                _ratingComment = rating.Comment;
            }
            else
            {
                _ratingComment = string.Empty;
            }
        });
    }
}
