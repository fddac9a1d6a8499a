/*
 * Tests the app's managers and push handling against the test server from ServerFixture, each on a
 * clean local state. The constructor points Helper.ServerUrl at that server, moves the LiteDB data
 * folder to a new temporary directory, clears the sign-in settings, the unread count and the
 * recorded notifications, and then re-initialises ShinyHost with TestStartup. Dispose puts back
 * the URL and folder captured when the instance was built, clears the token and re-initialises
 * with the app's own Startup. Managers come from Locator and push delegates from ShinyHost. The
 * "LiteDB" collection keeps these tests from running in parallel with the other classes in that
 * collection, which matters because every step changes static settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Host;
using QuavoNo.Managers.Events;
using QuavoNo.Managers.Login;
using QuavoNo.Managers.Meeting;
using QuavoNo.Managers.Rating;
using QuavoNo.Models;
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models.Events;
using QuavoNo.Models.Models.Meeting;
using QuavoNo.Repository.Base.LiteDB;
using QuavoNo.ViewModels.Base;
using Shiny;
using Shiny.Notifications;
using Shiny.Push;
using Xunit;

namespace QuavoNo.Tests
{
    /// <summary>
    /// The app's services, managers and push delegates through Locator against a server stand-in of
    /// their own; the app of AppFixture and its server are put back after each test.
    /// </summary>
    [Collection("LiteDB")]
    public class ServicesTests : IClassFixture<ServerFixture>, IClassFixture<AppFixture>, IDisposable
    {
        /// <summary>
        /// Takes the place of the platform notification manager so a test can see which local
        /// notifications would have been shown.
        /// </summary>
        private class RecordingNotifications : INotificationManager
        {
            /// <summary>
            /// Static because the container creates the instance and tests read it through the
            /// class; the constructor clears it before each test.
            /// </summary>
            public static readonly List<Notification> Sent = new List<Notification>();
            /// <summary>
            /// Reports access as available without asking, so sending is never held up by a
            /// permission prompt.
            /// </summary>
            public Task<AccessState> RequestAccess() => Task.FromResult(AccessState.Available);
            public Task Send(Notification notification) { Sent.Add(notification); return Task.CompletedTask; }
        }

        private class TestStartup : ShinyStartup
        {
            /// <summary>
            /// Starts from the app's own registrations, so everything except the notification
            /// manager behaves as in the app.
            /// </summary>
            public override void ConfigureServices(IServiceCollection services, IPlatform platform)
            {
                new Startup().ConfigureServices(services, platform);
                // Registered after Startup's registrations, so this one is returned when a single
                // INotificationManager is resolved, since Microsoft.Extensions.DependencyInjection
                // resolves the last registration.
                services.AddSingleton<INotificationManager, RecordingNotifications>();
            }
        }

        /// <summary>
        /// Field initialisers run before the constructor body, so these hold the app's URL and
        /// folder before the constructor overwrites them, and Dispose can put them back.
        /// </summary>
        private readonly string appServerUrl = Helper.ServerUrl;
        private readonly string appDataFolder = BaseLiteDbRepository.DataFolder;

        public ServicesTests(ServerFixture server, AppFixture app)
        {
            // Process-wide, and Dispose does not reset it.
            Environment.SetEnvironmentVariable("QUAVONO_PLATFORM", "Android");
            Helper.ServerUrl = server.RootUrl;
            // The "N" format gives 32 hex digits with no hyphens, so each test instance gets its
            // own empty folder and never sees LiteDB files left by another test.
            BaseLiteDbRepository.DataFolder = Path.Combine(Path.GetTempPath(), "quavono-services-" + Guid.NewGuid().ToString("N"));
            // Every test starts signed out, with no user, an unread count of zero and nothing
            // recorded.
            AppSettings.Token = null;
            AppSettings.UserId = null;
            AppSettings.PushNotificationCount = 0;
            RecordingNotifications.Sent.Clear();
            // Runs last, once the URL, folder and settings already hold their test values.
            ShinyHost.Init(new TestStartup());
        }

        /// <summary>
        /// Puts back the app's server and storage for AppFixture. UserId and PushNotificationCount
        /// stay as the test left them.
        /// </summary>
        public void Dispose()
        {
            Helper.ServerUrl = appServerUrl;
            BaseLiteDbRepository.DataFolder = appDataFolder;
            AppSettings.Token = string.Empty;
            // Re-initialising with the plain Startup puts the app's notification manager back in
            // place of the recorder.
            ShinyHost.Init(new Startup());
        }

        private static T Resolve<T>() where T : class => Locator.Instance.Resolve<T>();

        /// <summary>
        /// When TryGetTags gives null, this returns an empty array, so Contains fails and
        /// DoesNotContain passes instead of throwing on a null collection.
        /// </summary>
        private static string[] PushTags() => ShinyHost.Resolve<IPushManager>().TryGetTags() ?? new string[0];

        [Fact]
        public async Task LoginStoresTheTokenOnlyForValidCredentialsAndLogoutEndsTheSession()
        {
            var login = Resolve<ILoginManager>();

            // A wrong password gives false and leaves no token behind.
            Assert.False(await login.LoginAsync("anna@example.com", "wrong"));
            Assert.False(Helper.IsLoggedIn);

            // The HTTP trace on standard error carries neither the token nor the bodies.
            var trace = new StringWriter();
            // Standard error is captured only around the successful sign-in and the call that uses
            // it, and the finally block restores it even when an assertion fails.
            var error = Console.Error;
            Console.SetError(trace);
            try
            {
                // The address is surrounded by spaces and sign-in still succeeds.
                Assert.True(await login.LoginAsync(" anna@example.com ", "Anna#2027"));
                Assert.True(Helper.IsLoggedIn);
                Assert.True(DateTime.Now - AppSettings.LastTimeSignIn < TimeSpan.FromMinutes(1));
                // The signed-in call only works if the stored token is sent, so this shows the
                // token was kept.
                Assert.Contains(await Resolve<IEventManager>().LoadOnlineUserEvents(), e => e.EventId == "e1");
            }
            finally
            {
                Console.SetError(error);
            }
            // Checks first that something was traced, so the check on the token below cannot pass
            // just because the trace is empty.
            Assert.Contains("api/", trace.ToString());
            Assert.DoesNotContain(AppSettings.Token, trace.ToString());
            // The registered events stored first keep their registration when all events load.
            Assert.True((await Resolve<IEventManager>().LoadOnlineEvents()).First(e => e.EventId == "e1").IsRegisteredToEvent);

            // The returned task is not awaited, so the checks that follow rely on the signed-out
            // state being set by the time LogoutAsync returns.
            login.LogoutAsync();
            Assert.False(Helper.IsLoggedIn);
            // Sign-out resets the sign-in time to the start of the Unix epoch.
            Assert.Equal(new DateTime(1970, 1, 1), AppSettings.LastTimeSignIn);
            // Without the token the server refuses the signed-in call, which gives no events.
            Assert.Empty(await Resolve<IEventManager>().LoadOnlineUserEvents());
        }

        [Fact]
        public async Task RegistrationSetsPushTagsAndLocalStateOnlyWhenAccessIsGranted()
        {
            Assert.True(await Resolve<ILoginManager>().LoginAsync("carla@example.com", "Carla#2027"));
            var events = Resolve<IEventManager>();
            var online = await events.LoadOnlineEvents();
            // Wraps an event from the same online list, so each registration below starts from
            // server data.
            EventsModel Model(string id) => new EventsModel(online.First(e => e.EventId == id));

            // A required answer is missing: the server refuses and nothing changes.
            Assert.Null(await events.RegisterUserToEvent(Model("e2")));
            Assert.False(events.IsUserRegisteredToEvent("e2"));

            // Supplying the workshop answer lets the same request through, and the attendee comes
            // back confirmed.
            var confirmed = await events.RegisterUserToEvent(Model("e2"), new List<Answer> { new Answer { Key = "workshop", Value = "am" } });
            Assert.Equal(AttendeeStatus.Confirmed, confirmed.AttendeeStatus);
            Assert.True(events.IsUserRegisteredToEvent("e2"));
            // The push tags gain both the event id and the new attendee id, so pushes for either
            // one reach this device.
            Assert.Contains("e2", PushTags());
            Assert.Contains(confirmed.EventAttendeeId, PushTags());

            // A private event's request waits for the organiser: no tags, not registered here.
            var pending = await events.RegisterUserToEvent(Model("e6"));
            Assert.Equal(AttendeeStatus.Pending, pending.AttendeeStatus);
            Assert.False(events.IsUserRegisteredToEvent("e6"));
            Assert.DoesNotContain("e6", PushTags());
        }

        /// <summary>
        /// No sign-in is needed here, because favourites live only in the test's own LiteDB folder.
        /// </summary>
        [Fact]
        public async Task FavouritesAreSavedOnceAndRemovedOnce()
        {
            var events = Resolve<IEventManager>();
            var model = new EventsModel((await events.LoadOnlineEvents()).First(e => e.EventId == "e3"));

            Assert.True(events.FavoriteEvent(model));
            // A second save of the same event returns false, so a duplicate is refused rather than
            // stored twice.
            Assert.False(events.FavoriteEvent(model));
            Assert.True(events.IsEventFavorite("e3"));
            // Favourites show up among the offline user events.
            Assert.Contains(events.LoadOfflineUserEvents(), e => e.EventId == "e3");

            Assert.True(events.UnFavoriteEvent(model));
            // Removing an event that is no longer a favourite returns false.
            Assert.False(events.UnFavoriteEvent(model));
            Assert.False(events.IsEventFavorite("e3"));
            Assert.DoesNotContain(events.LoadOfflineUserEvents(), e => e.EventId == "e3");
        }

        [Fact]
        public async Task RatingIsKeptLocallyOnlyWhenTheServerAcceptsIt()
        {
            Assert.True(await Resolve<ILoginManager>().LoginAsync("ben@example.com", "Ben#2027"));
            var ratings = Resolve<IRatingManager>();

            Assert.True(await ratings.SaveRating("e1", "Clear talk", "s-42", 4, FlockRatingType.Session));
            // Ratings are looked up by event, target id and kind.
            var stored = ratings.GetRating("e1", "s-42", FlockRatingType.Session);
            Assert.Equal(4, stored.Rating);
            Assert.Equal("Clear talk", stored.Comment);
            // Kinds are kept apart.
            Assert.Equal(0, ratings.GetRating("e1", "s-42", FlockRatingType.Speaker).Rating);

            // No stars: the server refuses, the earlier rating stays.
            Assert.False(await ratings.SaveRating("e1", "Changed my mind", "s-42", null, FlockRatingType.Session));
            // Because the server refused, the local copy was not overwritten.
            Assert.Equal("Clear talk", ratings.GetRating("e1", "s-42", FlockRatingType.Session).Comment);
        }

        [Fact]
        public async Task MeetingRequestIsAnsweredOnlyByItsAttendee()
        {
            var meetings = Resolve<IMeetingManager>();
            Assert.True(await Resolve<ILoginManager>().LoginAsync("ben@example.com", "Ben#2027"));

            // Loading online also stores the meetings locally for the event, which
            // LoadOfflineMeetings then reads back.
            var loaded = await meetings.LoadMeetings("e1", "ea2");
            var request = loaded.Single(m => m.MeetingId == "m1").Members.Single(x => x.UserId == "ea2");
            Assert.Equal(MeetingRequestStatus.Pending, request.RequestStatus);
            Assert.Contains(meetings.LoadOfflineMeetings("e1"), m => m.MeetingId == "m1");

            // Anna's own membership is not Ben's to answer.
            Assert.False(await meetings.Rsvp("um1", MeetingRequestStatus.Declined));
            // Answering with the attendee's own membership id succeeds, and a fresh load from the
            // server shows the new status.
            Assert.True(await meetings.Rsvp(request.UserMeetingId, MeetingRequestStatus.Accepted));
            var reloaded = await meetings.LoadMeetings("e1", "ea2");
            Assert.Equal(MeetingRequestStatus.Accepted, reloaded.Single(m => m.MeetingId == "m1").Members.Single(x => x.UserId == "ea2").RequestStatus);
        }

        [Fact]
        public async Task ChatPushFromAnotherAttendeeIsShownAndItsTapCarriesTheSender()
        {
            // The push delegate comes from ShinyHost, so it is the one TestStartup registered,
            // which sends through the recorder.
            var push = ShinyHost.Resolve<IPushDelegate>();
            var chat = new Dictionary<string, string> { { "senderId", "ea2" }, { "groupId", "7" }, { "eventId", "e1" }, { "message", "Hi Anna" } };

            // No chat opened yet (UserId empty): the push is still shown.
            await push.OnReceived(new PushNotification(chat));
            var shown = Assert.Single(RecordingNotifications.Sent);
            Assert.Equal("Message", shown.Title);
            Assert.Equal("Hi Anna", shown.Message);
            // The sender and group go into the notification payload, so a tap on it can open that
            // chat.
            Assert.Equal("ea2", shown.Payload["senderId"]);
            Assert.Equal("7", shown.Payload["groupId"]);
            // A chat push is shown but does not add to the unread count.
            Assert.Equal(0, AppSettings.PushNotificationCount);

            // The attendee's own message comes back as a push too and is not shown.
            AppSettings.UserId = "ea2";
            // With UserId now equal to the sender, the push is dropped and the recorder still
            // holds exactly one notification.
            await push.OnReceived(new PushNotification(chat));
            Assert.Single(RecordingNotifications.Sent);
        }

        [Fact]
        public async Task OtherPushesRaiseTheUnreadCount()
        {
            var push = ShinyHost.Resolve<IPushDelegate>();

            await push.OnReceived(new PushNotification(new Dictionary<string, string> { { "eventId", "e1" } }));
            await push.OnReceived(new PushNotification(new Dictionary<string, string> { { "meetingId", "m1" }, { "eventId", "e1" } }));

            // Each non-chat push adds one to the count: two pushes give 2, and none of them is
            // shown locally.
            Assert.Equal(2, AppSettings.PushNotificationCount);
            Assert.Empty(RecordingNotifications.Sent);
        }
        [Fact]
        public async Task TappedPushesOpenTheirScreenAboveTheEventHome()
        {
            // The running app, with its own server and Shiny as the phone starts it.
            Helper.ServerUrl = appServerUrl;
            // Overrides the constructor's setup for this test only; Dispose re-initialises with
            // Startup again anyway.
            BaseLiteDbRepository.DataFolder = appDataFolder;
            ShinyHost.Init(new Startup());
            Assert.True(await Resolve<ILoginManager>().LoginAsync("anna@example.com", "Anna#2027"));
            // Names the pages above the root page, joined with ">", read on the host platform.
            string Screens() => HostPlatform.Run(() => string.Join(">", Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Skip(1).Select(p => p.GetType().Name)));
            // Each tap starts from the root page: the stack is popped without animation and left
            // to settle first, then the tap runs and the stack is read again.
            string Tap(Func<Task> tap)
            {
                HostPlatform.Run(() => { Xamarin.Forms.Application.Current.MainPage.Navigation.PopToRootAsync(false); });
                HostPlatform.WaitIdle();
                // The tap's task is not awaited, so WaitIdle is what lets the navigation it starts
                // finish.
                HostPlatform.Run(() => { tap(); });
                HostPlatform.WaitIdle();
                return Screens();
            }

            var plain = new Dictionary<string, string> { { "eventId", "e1" } };
            Assert.Equal("EventDetailsGridView>NotificationsView", Tap(() => PushManager.Tap(plain)));
            // A tapped push also makes its event the current one.
            Assert.Equal("e1", App.EventId);
            // Another event's push shows its notifications in its own zone, not the last event's.
            Tap(() => PushManager.Tap(new Dictionary<string, string> { { "eventId", "e3" } }));
            // The notifications page is the last one in the stack; its view model is read on the
            // host platform.
            var notifications = HostPlatform.Run(() => (ViewModels.NotificationsViewModel)Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Last().BindingContext);
            Assert.Equal(12, notifications.Collection.Single().Date.Hour);

            var meeting = new Dictionary<string, string> { { "meetingId", "m1" }, { "eventId", "e1" } };
            Assert.Equal("EventDetailsGridView>MeetingsDetailsView", Tap(() => PushManager.Tap(meeting)));

            // A chat push is shown as a local notification; tapping it opens the chat like the push itself.
            var chat = new Dictionary<string, string> { { "senderId", "ea2" }, { "groupId", "1" }, { "eventId", "e1" }, { "message", "Hi Anna" } };
            await PushManager.Receive(chat);
            // The local notification's tap and the chat push's own tap both end on the same chat
            // screen above the event home.
            Assert.Equal("EventDetailsGridView>MessageDetailsView", Tap(() => NotificationManager.Tap(1)));
            Assert.Equal("EventDetailsGridView>MessageDetailsView", Tap(() => PushManager.Tap(chat)));
        }
    }
}
