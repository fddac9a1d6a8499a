/*
 * Handles push notifications received through Shiny. Message pushes from other users are turned
 * into local notifications, and tapping a notification navigates to the matching event page and
 * then to a message, meeting or notification list. Payloads are read as string dictionaries keyed
 * by senderId, groupId, eventId, meetingId, message and aps. SendNotification keeps the same keys
 * in the local payload, so OnEntry can route a tapped local notification the same way as the
 * original push. Each navigation helper stores the eventId on App before navigating.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Models;
using QuavoNo.Services.Navigation;
using QuavoNo.ViewModels;
using QuavoNo.ViewModels.Base;
using QuavoNo.ViewModels.Meeting;
using QuavoNo.ViewModels.Messages;
using Newtonsoft.Json;
using Shiny;
using Shiny.Notifications;
using Shiny.Push;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QuavoNo.ShinyDelegates
{
    /// <summary>
    /// JSON shape of an iOS push payload: the aps block with its alert text, plus the senderId,
    /// groupId and eventId fields at the top level.
    /// </summary>
    public class IOsPushNotification
    {
        [JsonProperty("aps")]
        public Aps Aps { get; set; }

        [JsonProperty("senderId")]
        public string SenderId { get; set; }

        [JsonProperty("groupId")]
        public string GroupId { get; set; }

        [JsonProperty("eventId")]
        public string EventId { get; set; }
    }

    public class Aps
    {
        [JsonProperty("alert")]
        public string Alert { get; set; }
    }

    public class PushDelegate : IPushDelegate
    {
        private const string Title = "Notification";

        private string GetAlertString(string apsData)
        {
            // Turns the text form of the iOS aps dictionary into bare alert text by removing
            // braces, semicolons and the alert prefix. For example, "{ alert = Hello; }" becomes
            // "Hello". Any other text in the dictionary stays in the result.
            return apsData.Replace("{", "").Replace("}", "").Replace(";", "").Replace("alert = ", "").TrimStart().TrimEnd();
        }

        private async Task SendNotification(string message, int? groupId = null, string userId = null, string eventId = null)
        {
            // Local notifications are only sent on Android; on other platforms this method does
            // nothing.
            if (Device.RuntimePlatform == Device.Android)
            {
                // The payload carries senderId, eventId and groupId, as the push did, so that
                // tapping the notification can route back through OnEntry.
                var notification = new Notification { Message = message, Title = (!groupId.HasValue) ? Title : "Message", Payload = new Dictionary<string, string> { { "senderId", userId }, { "eventId", eventId }, { "groupId", groupId.ToString() } }, Android = new AndroidOptions { } };

                await ShinyHost.Resolve<INotificationManager>().Send(notification);
            }
        }

        public Task OnTokenChanged(string token)
        {
            Console.WriteLine("On TOKEN CHANGED :::::::: " + token);
            return Task.FromResult(true);
        }

        private async Task NavigateToNormalPushNotification(string eventId)
        {
            App.EventId = eventId;

            var notificationVm = Locator.Instance.Resolve<NotificationsViewModel>();
            var navService = Locator.Instance.Resolve<INavigationService>();

            // Both branches open the event details page first; the feature flag only decides
            // whether the notification list is also loaded and opened after it.
            if (FlockFeature.FeatureEnabled(eFlockFeature.CustomItemLogin))
            {
                await navService.NavigateToAsync<EventDetailsGridViewModel>(eventId);
            }
            else
            {
                await navService.NavigateToAsync<EventDetailsGridViewModel>(eventId);
                // The notifications view model is initialised for this event before its page is
                // navigated to.
                await notificationVm.InitializeAsync(eventId);
                await navService.NavigateToAsync<NotificationsViewModel>(eventId);
            }
        }

        private async Task NavigateToMessagePushNotification(string groupId, string eventAttendeeId, string eventId)
        {
            App.EventId = eventId;

            var navService = Locator.Instance.Resolve<INavigationService>();

            PushMessageModel push = new PushMessageModel(groupId, eventAttendeeId, eventId);

            // The event details page is opened first and the message details page second, with a
            // PushMessageModel carrying the group, sender and event ids.
            await navService.NavigateToAsync<EventDetailsGridViewModel>(eventId);
            await navService.NavigateToAsync<MessagesDetailsViewModel>(push);
        }

        private async Task NavigateToMeeetingPushNotification(string meetingId, string eventId)
        {
            App.EventId = eventId;

            var navService = Locator.Instance.Resolve<INavigationService>();

            PushMeetingModel push = new PushMeetingModel(meetingId, eventId);

            await navService.NavigateToAsync<EventDetailsGridViewModel>(eventId);
            await navService.NavigateToAsync<MeetingsDetailsViewModel>(push);
        }

        public async Task OnReceived(PushNotification notification)
        {
            if (notification.Data.ContainsKey("senderId"))
            {
                // When senderId is present, the payload must also hold groupId and eventId.
                // groupId must parse as an integer, or Convert.ToInt32 throws.
                var groupId = Convert.ToInt32(notification.Data["groupId"].ToString());
                var eventId = notification.Data["eventId"];
                var senderId = notification.Data["senderId"];

                // Messages sent by the current user are ignored; the others are shown as a local
                // notification.
                if (AppSettings.UserId != senderId)
                {
                    string message;
                    // Android delivers the text under message, while iOS delivers it only under
                    // aps, whose string form is reduced to the alert text by GetAlertString.
                    if (Device.RuntimePlatform == Device.Android)
                        message = notification.Data["message"];
                    else
                    {
                        message = notification.Data["aps"];
                        message = GetAlertString(message);
                    }
                    await SendNotification(message, groupId, senderId, eventId);
                }
            }
            else
            {
                // Pushes without senderId are not shown here; they only increment
                // AppSettings.PushNotificationCount.
                AppSettings.PushNotificationCount++;
            }
        }

        public Task OnTokenRefreshed(string token)
        {
            return Task.FromResult(0);
        }

        /// <summary>
        /// Payloads identify the other user by senderId. Messages are checked first, then
        /// meetings, then a plain eventId.
        /// </summary>
        public async Task OnEntry(PushNotification data)
        {
            // The Android branch and the other-platform branch check the keys in the same order. A
            // payload with none of senderId, meetingId or eventId is ignored.
            if (Device.RuntimePlatform == Device.Android)
            {
                if (data.Data.ContainsKey("senderId") && data.Data["senderId"] != null)
                    await NavigateToMessagePushNotification(data.Data["groupId"], data.Data["senderId"], data.Data["eventId"]);
                else if (data.Data.ContainsKey("meetingId") && data.Data["meetingId"] != null)
                    await NavigateToMeeetingPushNotification(data.Data["meetingId"], data.Data["eventId"]);
                else if (data.Data.ContainsKey("eventId"))
                    await NavigateToNormalPushNotification(data.Data["eventId"]);
            }
            else if (data.Data.ContainsKey("senderId") && data.Data["senderId"] != null)
                await NavigateToMessagePushNotification(data.Data["groupId"], data.Data["senderId"], data.Data["eventId"]);

            else if (data.Data.ContainsKey("meetingId") && data.Data["meetingId"] != null)
                await NavigateToMeeetingPushNotification(data.Data["meetingId"], data.Data["eventId"]);
            else if (data.Data.ContainsKey("eventId"))
                await NavigateToNormalPushNotification(data.Data["eventId"]);
        }
    }
}
