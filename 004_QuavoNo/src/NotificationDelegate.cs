using System.Threading.Tasks;
using Shiny.Notifications;

namespace QuavoNo
{
    public class NotificationDelegate : INotificationDelegate
    {
        /// <summary>
        /// Held from the constructor but never called by either handler.
        /// </summary>
        private readonly INotificationDelegate notificationDelegate;

        public NotificationDelegate(INotificationDelegate notificationDelegate)
        {
            this.notificationDelegate = notificationDelegate;
        }
        /// <summary>
        /// Completes at once without acting on the tapped notification.
        /// </summary>
        public Task OnEntry(NotificationResponse response)
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// Completes at once without acting on the received notification.
        /// </summary>
        public Task OnReceived(Notification notification)
        {
            return Task.FromResult(true);
        }
    }
}
