/*
 * A notification for display: its message, and its schedule date converted with the given
 * timezone.
 */
using System;
using QuavoNo.Models.Models.Notification;

namespace QuavoNo.Models
{
    public class NotificationModel
    {
        public NotificationModel(Notification notification, string timezone)
        {
            Date = TimeZoneConverter.ToEventTime(notification.ScheduleDate, timezone);
            Description = notification.Message;
        }

        public DateTime Date { get; set; }
        public string Description { get; set; }
    }
}
