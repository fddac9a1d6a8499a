// Stands in for Shiny (Core, Notifications, Push): the host builds the services a ShinyStartup
// registers; local notifications go to the registered INotificationDelegate, the push manager
// keeps the tags it is given, and the host hands in pushes and taps as the phone would.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Shiny.Notifications;
using Shiny.Push;

namespace Shiny
{
    public enum AccessState { Unknown, NotSupported, Disabled, Restricted, Denied, Available }

    public interface IPlatform
    {
    }

    public abstract class ShinyStartup
    {
        public abstract void ConfigureServices(IServiceCollection services, IPlatform platform);
    }

    public static class ShinyHost
    {
        private sealed class HostPlatform : IPlatform
        {
        }

        private static IServiceProvider services;

        // Called by the host at start-up, where the phone's platform code would start Shiny.
        public static void Init(ShinyStartup startup, IPlatform platform = null)
        {
            var collection = new ServiceCollection();
            startup.ConfigureServices(collection, platform ?? new HostPlatform());
            services = collection.BuildServiceProvider();
        }

        public static T Resolve<T>() => services == null
            ? throw new InvalidOperationException("ShinyHost.Init has not been called")
            : services.GetService<T>();
    }

    public static class ShinyServiceCollectionExtensions
    {
        public static IServiceCollection UseNotifications<TDelegate>(this IServiceCollection services) where TDelegate : class, INotificationDelegate
        {
            services.AddSingleton<INotificationDelegate, TDelegate>();
            services.AddSingleton<INotificationManager, NotificationManager>();
            return services;
        }

        public static IServiceCollection UsePush<TDelegate>(this IServiceCollection services) where TDelegate : class, IPushDelegate
        {
            services.AddSingleton<IPushDelegate, TDelegate>();
            services.AddSingleton<IPushManager, PushManager>();
            return services;
        }
    }
}

namespace Shiny.Notifications
{
    public class AndroidOptions
    {
    }

    public class Notification
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public IDictionary<string, string> Payload { get; set; } = new Dictionary<string, string>();
        public DateTime? ScheduleDate { get; set; }
        public AndroidOptions Android { get; set; } = new AndroidOptions();
    }

    public class NotificationResponse
    {
        public NotificationResponse(Notification notification) => Notification = notification;

        public Notification Notification { get; }
    }

    public interface INotificationDelegate
    {
        Task OnEntry(NotificationResponse response);
        Task OnReceived(Notification notification);
    }

    public interface INotificationManager
    {
        Task<AccessState> RequestAccess();
        Task Send(Notification notification);
    }

    public class NotificationManager : INotificationManager
    {
        private static readonly TimeSpan MaxWait = TimeSpan.FromDays(1);
        private readonly INotificationDelegate notificationDelegate;
        private readonly ConcurrentDictionary<int, Notification> shown = new ConcurrentDictionary<int, Notification>();
        private int lastId;

        public NotificationManager(INotificationDelegate notificationDelegate) => this.notificationDelegate = notificationDelegate;

        /// <summary>
        /// Always Available, with no prompt, where Shiny asks the user for notification permission
        /// on the phone.
        /// </summary>
        public Task<AccessState> RequestAccess() => Task.FromResult(AccessState.Available);

        // A notification with a future ScheduleDate is shown at that time; Send does not wait for it.
        public Task Send(Notification notification)
        {
            if (notification.Id == 0)
                notification.Id = System.Threading.Interlocked.Increment(ref lastId);
            var delivery = Show(notification);
            return notification.ScheduleDate > DateTime.Now ? Task.CompletedTask : delivery;
        }

        // The user tapping a shown notification, handed in by the host.
        public static Task Tap(int notificationId)
        {
            var manager = (NotificationManager)ShinyHost.Resolve<INotificationManager>();
            return manager.shown.TryGetValue(notificationId, out var notification)
                ? manager.notificationDelegate.OnEntry(new NotificationResponse(notification))
                : Task.CompletedTask;
        }

        private async Task Show(Notification notification)
        {
            TimeSpan wait;
            while (notification.ScheduleDate.HasValue && (wait = notification.ScheduleDate.Value - DateTime.Now) > TimeSpan.Zero)
                await Task.Delay(wait < MaxWait ? wait : MaxWait).ConfigureAwait(false);
            shown[notification.Id] = notification;
            Console.WriteLine($"[Notification {notification.Id}] {notification.Title}: {notification.Message}");
            await notificationDelegate.OnReceived(notification).ConfigureAwait(false);
        }
    }
}

namespace Shiny.Push
{
    public class PushNotification
    {
        public PushNotification(IDictionary<string, string> data) => Data = data;

        public IDictionary<string, string> Data { get; }
    }

    public class PushAccessState
    {
        public PushAccessState(AccessState status, string registrationToken)
        {
            Status = status;
            RegistrationToken = registrationToken;
        }

        public AccessState Status { get; }
        public string RegistrationToken { get; }
    }

    public interface IPushDelegate
    {
        Task OnEntry(PushNotification notification);
        Task OnReceived(PushNotification notification);
        Task OnTokenRefreshed(string token);
    }

    public interface IPushManager
    {
        string CurrentRegistrationToken { get; }
        Task<PushAccessState> RequestAccess();
    }

    public interface IPushTagSupport : IPushManager
    {
        string[] RegisteredTags { get; }
        Task SetTags(params string[] tags);
        Task AddTag(string tag);
        Task RemoveTag(string tag);
    }

    public static class FeatureTags
    {
        public static string[] TryGetTags(this IPushManager push) => (push as IPushTagSupport)?.RegisteredTags;
    }

    public class PushManager : IPushTagSupport
    {
        private readonly IPushDelegate pushDelegate;

        public PushManager(IPushDelegate pushDelegate) => this.pushDelegate = pushDelegate;

        public string CurrentRegistrationToken { get; private set; }
        public string[] RegisteredTags { get; private set; } = new string[0];

        /// <summary>
        /// The token is a new random GUID made on the first call and sent to the delegate once,
        /// where Shiny gets it from the platform's push service.
        /// </summary>
        public async Task<PushAccessState> RequestAccess()
        {
            if (CurrentRegistrationToken == null)
            {
                CurrentRegistrationToken = Guid.NewGuid().ToString("N");
                await pushDelegate.OnTokenRefreshed(CurrentRegistrationToken).ConfigureAwait(false);
            }
            return new PushAccessState(AccessState.Available, CurrentRegistrationToken);
        }

        public Task SetTags(params string[] tags)
        {
            RegisteredTags = (tags ?? new string[0]).Distinct().ToArray();
            Console.WriteLine("[Push] Tags: " + string.Join(", ", RegisteredTags));
            return Task.CompletedTask;
        }

        public Task AddTag(string tag) => SetTags(RegisteredTags.Append(tag).ToArray());

        public Task RemoveTag(string tag) => SetTags(RegisteredTags.Where(t => t != tag).ToArray());

        // A push arriving on the phone, handed in by the host with its data payload.
        public static Task Receive(IDictionary<string, string> data) =>
            ShinyHost.Resolve<IPushDelegate>().OnReceived(new PushNotification(data));

        // The user tapping that push.
        public static Task Tap(IDictionary<string, string> data) =>
            ShinyHost.Resolve<IPushDelegate>().OnEntry(new PushNotification(data));
    }
}
