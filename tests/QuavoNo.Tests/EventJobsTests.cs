// The events jobs (events list, My Events, event access, the event's home and its sections), one
// short test each, through the view model NavigationService creates for the page (see AppStartTests).
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using QuavoNo.Host;
using QuavoNo.Managers.Events;
using QuavoNo.Managers.Login;
using QuavoNo.Models.Models.User;
using QuavoNo.Repository.Custom;
using QuavoNo.ViewModels;
using QuavoNo.ViewModels.Base;
using QuavoNo.Views.PopUp;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using static QuavoNo.Tests.AppStartTests;

namespace QuavoNo.Tests
{
    /// <summary>
    /// The shared LiteDB collection makes xUnit run these tests one after another with the other
    /// classes in that collection, such as RepositoryTests, which reassigns the static
    /// BaseLiteDbRepository.DataFolder.
    /// </summary>
    [Collection("LiteDB")]
    public class EventJobsTests : IClassFixture<AppFixture>
    {
        /// <summary>
        /// xUnit builds one AppFixture for the whole class and shares it across these tests. The
        /// body needs nothing from it, because the tests reach the app through the statically
        /// imported helpers.
        /// </summary>
        public EventJobsTests(AppFixture app)
        {
        }

        /// <summary>
        /// Searches the logical tree depth first and returns the first Button whose Text equals the
        /// given text exactly, with case counting. It checks the element itself, then each logical
        /// child in order. Because FirstOrDefault stops at the first non-null result, later
        /// subtrees are not searched once a match is found. The result is null when nothing
        /// matches.
        /// </summary>
        private static Button ButtonOf(Element element, string text) => element is Button button && button.Text == text ? button
            : ((IElementController)element).LogicalChildren.Select(c => ButtonOf(c, text)).FirstOrDefault(b => b != null);

        [Fact]
        public void Searching_all_events_finds_the_matching_titles_among_upcoming_or_past_events()
        {
            Home(false);
            var events = Screen<MainViewModel>().EventsViewModel;
            // The search applies as soon as the term is set. The lower-case "meetup" has no match
            // among upcoming events, so the list is empty.
            events.SearchTerm = "meetup";
            Assert.Empty(events.Collection);

            // Switching to past events keeps the term and finds "Spring Meetup", so the match
            // ignores case and applies to both lists.
            Run(events.PastEventsCommand);
            Assert.Equal(new[] { "Spring Meetup" }, events.Collection.Select(e => e.Title));
        }

        [Fact]
        public void A_private_event_is_not_opened()
        {
            Home(true);
            var events = Screen<MainViewModel>().EventsViewModel;
            // The event is passed as the command parameter. First throws if the seeded list has no
            // event with that title.
            Run(events.GotoGridViewCommand, events.Collection.First(e => e.Title == "Board Retreat"));

            // The refusal surfaces as an ErrorMessage on the navigation view model instead of as a
            // details page.
            Assert.Equal("Private events cannot be accessed in the app", Screen<ExtendedNavigationViewModel>().ErrorMessage);
        }

        [Fact]
        public void Opening_an_event_signed_out_signs_in_first_and_then_opens_the_event()
        {
            Home(false);
            var events = Screen<MainViewModel>().EventsViewModel;
            Run(events.GotoGridViewCommand, events.Collection.First(e => e.Title == "Mobile Summit 2030"));
            var signIn = Screen<SignInViewModel>();
            // The credentials and the confirmation flag are all set together, before LoginCommand
            // runs.
            HostPlatform.Run(() =>
            {
                signIn.Email.Value = "anna@example.com";
                signIn.Password.Value = "Anna#2027";
                signIn.Confirmation = true;
            });
            Run(signIn.LoginCommand);
            // The RSVP questions popup is answered only when it is on top, so the test passes
            // whether or not this event asks questions.
            if (Top is PopupRsvpQuestionsView)
                Run(events.RsvpRegisterCommand);

            Assert.Equal("Mobile Summit 2030", Screen<EventDetailsGridViewModel>().PageTitle);
            // The app records the opened event's id, and "e1" is the seeded id for this title.
            Assert.Equal("e1", App.EventId);
        }

        [Fact]
        public void My_events_lists_the_users_events_and_opens_a_registered_one_directly()
        {
            Home(true);
            var mine = Screen<MainViewModel>().UserEventsViewModel;
            Run(mine.RefreshCommand);
            Assert.Contains(mine.Collection, e => e.Title == "Mobile Summit 2030");
            // Only the user's own events are listed, so another seeded event must be absent.
            Assert.DoesNotContain(mine.Collection, e => e.Title == "Acme Customer Day");

            // The search ignores case and narrows the list at once, with no refresh needed.
            mine.SearchTerm = "board";
            Assert.Equal(new[] { "Board Retreat" }, mine.Collection.Select(e => e.Title));

            mine.SearchTerm = "summit";
            // Single requires that exactly one of the user's events matches "summit".
            Run(mine.GotoGridViewCommand, mine.Collection.Single());
            // A registered event leads straight to the details grid, with no sign-in or RSVP step
            // in between.
            Screen<EventDetailsGridViewModel>();
            Assert.Equal("e1", App.EventId);

            // A user with no events gets the empty view from a refresh.
            var email = "new-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
            // The address gets eight hex characters of a new Guid, from the "N" format with no
            // hyphens, so each run registers an unused email. The call is blocked on synchronously
            // and must return true.
            Assert.True(Locator.Instance.Resolve<ILoginManager>().RegisterAsync(new User { FirstName = "Noa", LastName = "New", Email = email, Password = "Noa#2027xx" }).GetAwaiter().GetResult());
            // Navigating again yields a new MainViewModel, so its UserEventsViewModel is read
            // afresh before the refresh.
            Ui(() => Nav.NavigateToAsync<MainViewModel>());
            mine = Screen<MainViewModel>().UserEventsViewModel;
            Run(mine.RefreshCommand);
            Assert.Equal(Xamarin.Forms.StateSquid.State.Empty, mine.State);
        }

        [Fact]
        public void The_schedule_is_filtered_by_track()
        {
            Home(true);
            var schedule = OpenSection<ScheduleListViewModel>("Schedule");
            // The steps run in order: open the filter, select the "Cloud" track, then apply. The
            // selection takes effect only on apply.
            Run(schedule.FilterCommand);
            Run(schedule.ChangeSelectedFilterCommand, schedule.ScheduleTracks.First(t => t.Name == "Cloud"));
            Run(schedule.ApplyFiltersCommand);

            // The grouped schedule is flattened, so the assertion covers every group in order.
            Assert.Equal(new[] { "Realtime chat with SignalR" }, schedule.GroupCollection.SelectMany(g => g).Select(s => s.Title));
        }

        [Fact]
        public void My_schedule_shows_the_attendees_own_sessions()
        {
            Home(true);
            // The same view model type serves "My schedule", here listing only the attendee's two
            // sessions.
            var itinerary = OpenSection<ScheduleListViewModel>("My schedule");

            Assert.Equal(new[] { "Keynote: Offline first", "Realtime chat with SignalR" }, itinerary.GroupCollection.SelectMany(g => g).Select(s => s.Title));
        }

        [Fact]
        public void A_session_reminder_is_set_with_the_lead_time_picked_in_the_reminder_popup()
        {
            Home(true);
            var schedule = OpenSection<ScheduleListViewModel>("Schedule");
            Run(schedule.GotoDetailsViewCommand, schedule.GroupCollection.SelectMany(g => g).First(s => s.Title == "Keynote: Offline first"));
            var session = Screen<ScheduleDetailsViewModel>();

            // The details page is captured before the popup opens, so the button search runs over
            // that page.
            var page = Top;
            // The button is found through HostPlatform.Run, and its bound command is what gets
            // executed.
            Run(HostPlatform.Run(() => ButtonOf(page, "Reminder")).Command);
            Assert.IsType<ScheduleReminderView>(Top);
            // The option whose Value is 30 is selected first. ReminderCommand then saves it.
            Run(session.ChangeSelectedReminderCommand, session.Reminders.First(r => r.Value == 30));
            Run(session.ReminderCommand);

            // After saving, the popup closes and the details screen is current again.
            Screen<ScheduleDetailsViewModel>();
            // The reminder is stored under the event id together with the session's Detail.Id.
            Assert.True(Locator.Instance.Resolve<IEventManager>().IsReminderAdded("e1", session.Detail.Id));
        }

        [Fact]
        public void Event_info_shows_the_events_description_in_the_events_colours()
        {
            Home(true);
            // Not stored yet, as at the first opening: the event comes from the server after its page appeared.
            Locator.Instance.Resolve<ICustomEventModelRepository>().Delete(e => e.Id == "e1");

            // The description comes from the server fetch, because the stored copy was deleted
            // above.
            Assert.Equal("Two days on mobile apps.", OpenSection<EventInfoViewModel>("Info").Detail);
            // The event's colours are written into the application resources, which are read
            // through HostPlatform.Run.
            Assert.Equal(Color.FromHex("#1E3A8A"), HostPlatform.Run(() => Application.Current.Resources["PrimaryColor"]));
            Assert.Equal(Color.FromHex("#F59E0B"), HostPlatform.Run(() => Application.Current.Resources["SecondaryColor"]));
        }

        [Fact]
        public void The_faq_is_searched_by_question()
        {
            Home(true);
            var faq = OpenSection<FaqListViewModel>("FAQ");
            // The term matches part of a question, "cloak" inside "cloakroom".
            faq.SearchTerm = "cloak";

            Assert.Equal(new[] { "Where is the cloakroom?" }, faq.Collection.Select(f => f.Question));
        }

        [Fact]
        public void The_pages_are_listed_by_title_and_searched()
        {
            Home(true);
            var pages = OpenSection<PagesListViewModel>("Pages");
            // The pages come back ordered by title.
            Assert.Equal(new[] { "Code of conduct", "Travel" }, pages.Collection.Select(p => p.Title));

            pages.SearchTerm = "trav";
            Assert.Equal(new[] { "Travel" }, pages.Collection.Select(p => p.Title));

            pages.SearchTerm = "nothing like it";
            Assert.Empty(pages.Collection);
            // With no matches, ShowNoResults is set as well as the list being emptied.
            Assert.True(pages.ShowNoResults);
        }

        [Fact]
        public void The_map_pins_the_venue_and_its_info_window_opens_the_maps_app()
        {
            Home(true);
            // Assert.Single fails unless the venue gives exactly one pin, and returns it.
            var pin = Assert.Single(OpenSection<MapViewModel>("Map").Pins);
            Assert.Equal((59.91, 10.75), (pin.Position.Latitude, pin.Position.Longitude));

            HostPlatform.Run(() => pin.SendInfoWindowClick());
            // DeviceRequests.All records each launcher request as text. Tapping the info window
            // asks for a geo: URI with 0,0 and the venue place as the q query.
            Assert.Contains("Launcher: geo:0,0?q=Oslo+Norway", DeviceRequests.All);
        }
    }
}
