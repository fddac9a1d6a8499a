/*
 * Fetches the push notifications stored for an event from the API, either for the whole event or
 * for one attendee, and parses the JSON reply into Notification models. Both overloads build the
 * query string the same way and send it through the shared HttpService with no extra arguments.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Models.Models.Notification;
using QuavoNo.Services.Base;
using QuavoNo.Services.Http;
using Humanizer;

namespace QuavoNo.Services.Notification
{
    public class NotificationService : BaseService, INotificationService
    {
        public NotificationService(IHttpService httpService) : base(httpService) { }

        public async Task<List<Models.Models.Notification.Notification>> GetNotificationsAsync(string eventId)
        {
            var url = new StringBuilder();
            url.Append($"{Helper.ApiBaseUrl}Events/GetPushNotifications?eventId={eventId}");

            var response = await HttpService.GetAsync(url.ToString(), null, null);

            // A failed request yields an empty list rather than null, so callers can iterate the
            // result without a null check.
            return response.Success ? Models.Models.Notification.Notification.FromJson(response.Response) : new List<Models.Models.Notification.Notification>();
        }

        public async Task<List<Models.Models.Notification.Notification>> GetNotificationsAsync(string eventId, string eventAttendeeId)
        {
            var url = new StringBuilder();
            url.Append($"{Helper.ApiBaseUrl}Events/GetPushNotifications?eventId={eventId}&attendeeId={eventAttendeeId}");

            var response = await HttpService.GetAsync(url.ToString(), null, null);

            return response.Success ? Models.Models.Notification.Notification.FromJson(response.Response) : new List<Models.Models.Notification.Notification>();
        }
    }
}
