/*
 * Declares fetching an event's notifications, with an overload that also takes an attendee id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuavoNo.Services.Notification
{
    public interface INotificationService
    {
        Task<List<Models.Models.Notification.Notification>> GetNotificationsAsync(string eventId);
        Task<List<Models.Models.Notification.Notification>> GetNotificationsAsync(string eventId, string eventAttendeeId);
    }
}
