/*
 * Shows one schedule session passed in through a NavigationModel and lets the user rate it,
 * bookmark or unbookmark it, add it to the device calendar, and set or clear a reminder. Bookmark,
 * calendar and reminder actions record the change through the event manager and mirror it on
 * Detail's flags (IsUserSubscribed, IsUserReminded, IsCalendarAdded), which the page binds to.
 * Reminders offer four lead times, and the chosen one, held in SelectedReminder, decides when a
 * local notification fires before the session starts. The rating and its comment are loaded in
 * InitializeAsync and carried between rating popups through Rating and _ratingComment.
 */
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Enums;
using QuavoNo.Interfaces;
using QuavoNo.Managers.Events;
using QuavoNo.Managers.Rating;
using QuavoNo.Models;
using QuavoNo.Models.Models;
using QuavoNo.ViewModels.Base;
using QuavoNo.Views.PopUp;
using Microsoft.AppCenter.Crashes;
using Plugin.SharedTransitions;
using Rg.Plugins.Popup.Services;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Shiny;
using Shiny.Notifications;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QuavoNo.ViewModels
{
    public class ScheduleDetailsViewModel : BaseDetailsViewModelBase<ScheduleModel>
    {
        /// <summary>
        /// Comment from the last rating, passed back into the rating popup so it reopens with the
        /// previous text.
        /// </summary>
        private string _ratingComment;
        private readonly IRatingManager ratingManager;
        private readonly IEventManager eventManager;
        public override string PageAnalytics => "Schedule Details View";
        private string _bookmarkName;

        [Reactive]
        public ObservableCollection<ReminderModel> Reminders { get; set; }

        [Reactive]
        public ReminderModel SelectedReminder { get; set; }

        public ScheduleDetailsViewModel(IRatingManager ratingManager, IEventManager eventManager)
        {
            this.ratingManager = ratingManager;
            this.eventManager = eventManager;
            // One option starts selected: the 15-minute entry carries IsSelected true and is also
            // SelectedReminder, so the flag and the property agree from the start.
            Reminders = new ObservableCollection<ReminderModel>
            {
                new ReminderModel("15 mins", 15, true),
                new ReminderModel("30 mins", 30, false),
                new ReminderModel("45 mins", 45, false),
                new ReminderModel("1 hour", 60, false)
            };
            SelectedReminder = Reminders[0];
        }

        public string BookmarkName
        {
            get => _bookmarkName;
            set => this.RaiseAndSetIfChanged(ref _bookmarkName, value);
        }

        public ICommand GotoSpeakerDetailsCommand
        {
            get
            {
                return new AsyncCommand<SpeakerModel>(async (model) =>
                {
                    // SelectedId is set from the speaker's IdAnimation before navigating.
                    SelectedId = model.IdAnimation;
                    await NavigationService.NavigateToAsync<SpeakerDetailsViewModel>(model);
                });
            }
        }

        public ICommand ChangeSelectedReminderCommand
        {
            get
            {
                return new Command<ReminderModel>((reminderModel) =>
                {
                    // Clearing every flag before setting the chosen one leaves a single selected
                    // option for the popup to highlight.
                    foreach (var item in Reminders)
                    {
                        item.IsSelected = false;
                    }
                    reminderModel.IsSelected = true;
                    SelectedReminder = reminderModel;
                });
            }
        }

        public IAsyncCommand OpenRatingCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    // The current Rating and comment are passed so the popup opens pre-filled; a
                    // null result clears the stored comment but keeps Rating.
                    var rating = await OpenGenericPopupWithQuestionAndRating(App.EventId, Detail.Id, Rating, Enums.FlockRatingType.Session, _ratingComment);
                    if (rating != null)
                    {
                        Rating = rating.Rating;
                        _ratingComment = rating.Comment;
                    }
                    else
                        _ratingComment = string.Empty;
                });
            }
        }
        private async Task BuildAndSendNotification(DateTime? scheduleDate, int minutesBefore)
        {
            // Only future times are scheduled; for example, a session at 10:00 with a 15-minute
            // reminder is scheduled for 9:45, and if it is already 9:50 nothing is sent.
            if (scheduleDate.Value >= DateTime.Now)
            {
                // The Id is a random number from 1 to 9999, since Next excludes its upper bound,
                // so it is not tied to the session.
                var notification = new Notification
                {
                    Title = "Reminder",
                    Message = $"{Detail.Title} starts in {minutesBefore} mins",
                    Id = new Random().Next(1, 10000),
                    ScheduleDate = scheduleDate.Value
                };
                // Access is requested before every send, and the returned access state is not
                // inspected.
                await ShinyHost.Resolve<INotificationManager>().RequestAccess();
                await ShinyHost.Resolve<INotificationManager>().Send(notification);
            }
        }

        public ICommand AddReminderCommand
        {
            get
            {
                return new Command(async () =>
                {
                    try
                    {
                        // The reminder is stored and flagged before the notification is built, so
                        // a reminder whose time has passed still counts as set; the popup closes
                        // only when no step throws.
                        eventManager.AddReminderToSchedule(EventId, Detail);
                        Detail.IsUserReminded = true;
                        // The notification time is StartDate minus the selected minutes; choosing
                        // 30 schedules it half an hour before the start.
                        if (SelectedReminder != null)
                            await BuildAndSendNotification(Detail.StartDate.AddMinutes(-SelectedReminder.Value), SelectedReminder.Value);
                        CloseCommand.Execute(null);
                    }

                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                    }
                });
            }

        }

        public ICommand ShowReminderPopupCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // When a reminder is already set, this acts as removal; otherwise the reminder
                    // popup opens with this view model as its binding context, so it can bind to
                    // Reminders and the reminder commands here.
                    if (Detail.IsUserReminded)
                        RemoveReminderCommand.Execute(null);
                    else
                        await PopupNavigation.Instance.PushAsync(new ScheduleReminderView { BindingContext = this });
                });
            }
        }

        public ICommand RemoveReminderCommand
        {
            get
            {
                return new Command(() =>
                {
                    try
                    {
                        // If the removal call throws, the error is logged and Detail keeps
                        // IsUserReminded true.
                        eventManager.RemoveReminderFromSchedule(EventId, Detail);
                        Detail.IsUserReminded = false;
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                    }
                });

            }
        }

        public ICommand AddCalendarCommand => new Command(async () =>
        {
            try
            {
                // PrimaryColor is read from the app resources as the calendar entry color, and
                // IsCalendarAdded is set and stored only after the calendar call succeeds.
                await DependencyService.Get<ICalendarService>().AddSessionToCalenderAsync(Detail, 0, (Color?)Application.Current.Resources["PrimaryColor"]);
                Detail.IsCalendarAdded = true;
                eventManager.AddScheduleCalender(EventId, Detail);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        });

        public ICommand FavoriteCommand => new Command(async () =>
        {
            try
            {
                // A false result leaves Detail unchanged and shows nothing.
                var success = eventManager.FavoriteSchedule(EventId, Detail);
                if (success)
                {
                    Detail.IsUserSubscribed = true;
                    Vibration.Vibrate(TimeSpan.FromMilliseconds(200));
                }
                // The first successful bookmark in an event triggers a one-time hint; the alert is
                // registered before the popup opens, so later bookmarks in that event skip it.
                if (success && !eventManager.IsUserAlerted(EventId))
                {
                    eventManager.RegisterUserAlerted(EventId);
                    await OpenGenericPopupModal(null, "You’ve just made your first bookmark. Add more by clicking on the add icon.", ModalType.Success, "");
                }

                
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await OpenGenericPopupModal(ex, "", ModalType.Error);
            }
        });

        public ICommand UnFavoriteCommand => new Command(async () =>
        {
            try
            {
                // IsUserSubscribed is cleared only when the manager reports success; errors are
                // both logged and shown.
                if (eventManager.UnFavoriteSchedule(EventId, Detail))
                {
                    Detail.IsUserSubscribed = false;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await OpenGenericPopupModal(ex, "", ModalType.Error);
            }
        });
        /// <summary>
        /// Toggles on IsUserSubscribed by delegating to the unfavorite or favorite command above.
        /// </summary>
        public ICommand BookmarkCommand => new Command(() =>
        {
            if (Detail.IsUserSubscribed)
            {
                UnFavoriteCommand.Execute(null);
                return;
            }

            FavoriteCommand.Execute(null);
        });

        /// <summary>
        /// Unlike ShowReminderPopupCommand, this toggle adds a reminder straight away with the
        /// current SelectedReminder, skipping the popup.
        /// </summary>
        public ICommand ReminderCommand => new Command(() =>
        {
            if (Detail.IsUserReminded)
            {
                RemoveReminderCommand.Execute(null);
                return;
            }

            AddReminderCommand.Execute(null);
        });

        public override Task InitializeAsync(object navigationData)
        {
            // Only a NavigationModel<ScheduleModel> fills the page; any other data leaves Detail
            // as it was, and the base initialization runs either way.
            if (navigationData is NavigationModel<ScheduleModel> model)
            {
                Detail = model.Item;
                if (Detail != null)
                {
                    AnalyticService.SendFlockAnalyticAsync(App.EventId, Models.Enums.PageType.SessionInfo, Detail.Id);
                    PageTitle = Detail.Title;
                    // BookmarkName puts "My " before the navigation model's Title, so "Talks"
                    // becomes "My Talks".
                    BookmarkName = "My " + model.Title;
                    // The saved rating for this session seeds both Rating and the comment the
                    // rating popup reopens with.
                    var rating = ratingManager.GetRating(App.EventId, Detail.Id, FlockRatingType.Session);
                    _ratingComment = rating.Comment;
                    Rating = rating.Rating;
                }
            }

            return base.InitializeAsync(navigationData);
        }
    }
}
