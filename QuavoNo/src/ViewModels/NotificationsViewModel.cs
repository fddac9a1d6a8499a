/*
 * Loads the notification list for the current event and wraps each item in a NotificationModel
 * that is given the event's time zone. InitializeAsync first looks up the user's attendee record
 * so it can request attendee-specific notifications, and uses event-wide ones when there is none.
 * LoadData then swaps in a new collection and sets State to Empty or None.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms.StateSquid;
using System.Collections.ObjectModel;
using QuavoNo.Helpers;
using QuavoNo.Managers.Events.Attendee;
using QuavoNo.Models.Models;
using Microsoft.AppCenter.Crashes;

using QuavoNo.Models.Models.Notification;
using QuavoNo.Services.Notification;
using QuavoNo.Services.Events;
using Xamarin.Forms;
using Humanizer;
using QuavoNo.ViewModels.Base;
using QuavoNo.Models;

namespace QuavoNo.ViewModels
{
    public class NotificationsViewModel : BaseListViewModelBase<NotificationModel>
    {
        private readonly INotificationService notificationService;
        private readonly IEventService eventService;
        private readonly IEventAttendeeManager eventAttendeeManager;

        /// <summary>
        /// Gets the analytics string for the page
        /// </summary>
        public override string PageAnalytics => "Notification View";

        /// <summary>
        /// Initializes a new instance of the <see cref="NotificationsViewModel"/> class
        /// </summary>
        /// <param name="notificationService">notification service</param>
        /// <param name="eventService">event service</param>
        /// <param name="eventAttendeeManager">event attendee manager</param>
        public NotificationsViewModel(
            INotificationService notificationService,
            IEventService eventService,
            IEventAttendeeManager eventAttendeeManager)
        {
            this.notificationService = notificationService;
            this.eventService = eventService;
            this.eventAttendeeManager = eventAttendeeManager;
            PageTitle = "Notifications";
        }

        /// <inheritdoc />
        public override void LoadData(IEnumerable<NotificationModel> list)
        {
            Collection = new ObservableCollection<NotificationModel>(list);
            // An empty list switches the page to its Empty state; any items clear the state so the
            // list itself shows.
            State = Collection.Any() ? State.None : State.Empty;
        }

        /// <inheritdoc />
        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                // Stays null when no attendee record exists, which selects the event-wide overload
                // below.
                string eventAttendeeId = null;
                var attendee = await eventAttendeeManager.GetEventAttendee(App.EventId);
                if (attendee != null)
                {
                    eventAttendeeId = attendee.EventAttendeeId;
                }

                //Reset number notifacation
                AppSettings.PushNotificationCount = 0;

                // The unread count is already reset before Loading is set, so the count clears
                // even if the request below fails.
                State = State.Loading;
                var notifications = eventAttendeeId == null ? await notificationService.GetNotificationsAsync(App.EventId) : await notificationService.GetNotificationsAsync(App.EventId, eventAttendeeId);

                // App.TimeZone is shared, so once it is filled later loads reuse it and make no
                // event request. If the event's TimezoneRegion is null, the next load fetches the
                // event again.
                if (App.TimeZone == null || string.IsNullOrEmpty(App.TimeZone))
                {
                    var eventResult = await eventService.GetEventDetailsAsync(App.EventId); 
                    if (eventResult != null)
                    {
                        App.TimeZone = eventResult.TimezoneRegion;
                    }
                    else
                    {
                        // Fixed default region, used when the event details cannot be loaded.
                        App.TimeZone = "Africa/Johannesburg";
                    }
                }

                var list = new List<NotificationModel>();
                list.AddRange(notifications.Select(notification => new NotificationModel(notification, App.TimeZone)));

                LoadData(list);
            }
            catch (Exception e)
            {
                // Failures are tracked and swallowed, and State keeps the value it had when the
                // error occurred, such as Loading.
                Crashes.TrackError(e);
            }
        }
    }
}
