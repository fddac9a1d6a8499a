using System.Threading.Tasks;
using Shiny.Notifications;
using Shiny.Push;

namespace QuavoNo
{
    public class NotificationDelegate : INotificationDelegate
    {
        /// <summary>
        /// The push delegate, which routes a tapped notification to its screen.
        /// </summary>
        private readonly IPushDelegate pushDelegate;

        public NotificationDelegate(IPushDelegate pushDelegate)
        {
            this.pushDelegate = pushDelegate;
        }
        /// <summary>
        /// A tapped local notification, which PushDelegate shows for a chat push, carries the
        /// push's payload, so it is routed the same way as a tapped push.
        /// </summary>
        public Task OnEntry(NotificationResponse response)
        {
            return pushDelegate.OnEntry(new PushNotification(response.Notification.Payload));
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
