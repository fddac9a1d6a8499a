// The app's jobs, one short test each, through the view model NavigationService creates for the
// page (see AppStartTests for the start-up on the host platform and the server stand-in).
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using QuavoNo.Host;
using QuavoNo.Managers.Login;
using QuavoNo.Models;
using QuavoNo.ViewModels;
using QuavoNo.ViewModels.Base;
using QuavoNo.ViewModels.Meeting;
using QuavoNo.ViewModels.Messages;
using QuavoNo.ViewModels.SignUp;
using QuavoNo.Views;
using QuavoNo.Views.PopUp;
using Xunit;
using static QuavoNo.Tests.AppStartTests;

namespace QuavoNo.Tests
{
    /// <summary>
    /// Shares the "LiteDB" collection with ServicesTests, so the two classes never run at the same
    /// time, since both change App, AppSettings and the navigation stack.
    /// </summary>
    [Collection("LiteDB")]
    public class ViewModelsTests : IClassFixture<AppFixture>
    {
        public ViewModelsTests(AppFixture app)
        {
        }

        [Fact]
        public void Registering_to_an_event_asks_its_rsvp_questions_and_requires_the_required_ones()
        {
            Home(true);
            var events = Screen<MainViewModel>().EventsViewModel;

            // This event has an RSVP question, so choosing it opens the questions popup instead of
            // the event, and that popup holds exactly one field.
            Run(events.GotoGridViewCommand, events.Collection.First(e => e.Title == "Cloud Day"));
            Assert.IsType<PopupRsvpQuestionsView>(Top);
            var workshop = Assert.Single(events.RSVPFields);

            // Sending without an answer is refused, and the error message names the required
            // question.
            Run(events.RsvpRegisterCommand);
            Assert.Contains("Workshop", Screen<ExtendedNavigationViewModel>().ErrorMessage);

            // The error popup has to be closed before the register command is run again.
            Ui(() => Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAllAsync());
            workshop.Answer = workshop.Values.First();
            Run(events.RsvpRegisterCommand);

            // Once the answer is set, registration goes on to open the event's home, which makes
            // that event current and shows only its two sections.
            var grid = Screen<EventDetailsGridViewModel>();
            Assert.Equal("e2", App.EventId);
            Assert.Equal(new[] { "Schedule", "Speakers" }, grid.SectionTitles.Select(s => s.Name));
        }

        [Fact]
        public void The_event_hub_makes_its_event_current_and_opens_each_section_with_its_part()
        {
            Home(true);
            // Opening the hub copies the event's id, time zone and meeting setting into the static
            // App values.
            var grid = OpenEvent("e1");
            Assert.Equal("e1", App.EventId);
            Assert.Equal("Europe/Oslo", App.TimeZone);
            Assert.True(App.EventMeetingEnabled);

            Ui(() => grid.AssignWork(grid.SectionTitles.First(s => s.Name == "Speakers")));
            // Each section title leads AssignWork to a different screen: a list of speakers, a
            // schedule limited to one track, or a web page with the event's address.
            Assert.Equal(2, Screen<SpeakerListViewModel>().Collection.Count);

            Ui(() => grid.AssignWork(grid.SectionTitles.First(s => s.Name == "Mobile track")));
            var sessions = Screen<ScheduleListViewModel>().GroupCollection.SelectMany(g => g);
            // Only the session in that track remains after filtering.
            Assert.Equal(new[] { "Keynote: Offline first" }, sessions.Select(s => s.Title));

            Ui(() => grid.AssignWork(grid.SectionTitles.First(s => s.Name == "Venue site")));
            Assert.Equal("https://venue.example", Screen<WebBrowserViewModel>().Url);
        }

        [Fact]
        public void Navigation_removes_the_page_of_a_view_model_below_the_top_one()
        {
            Home(true);
            var grid = OpenEvent("e1");
            // The stack is now main, hub, speakers and info, with info on top.
            Ui(() => grid.AssignWork(grid.SectionTitles.First(s => s.Name == "Speakers")));
            Ui(() => grid.AssignWork(grid.SectionTitles.First(s => s.Name == "Info")));

            // Removal is by view model type, so the speakers page goes even though it is not on
            // top, and the info page stays visible.
            HostPlatform.Run(() => Nav.RemoveCurrentPageFromStackAsync<SpeakerListViewModel>());
            HostPlatform.WaitIdle();

            var stack = HostPlatform.Run(() => Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Select(p => p.BindingContext?.GetType()).ToList());
            Assert.Equal(new[] { typeof(MainViewModel), typeof(EventDetailsGridViewModel), typeof(EventInfoViewModel) }, stack);
        }

        [Fact]
        public void A_new_meeting_must_end_after_it_starts_before_its_attendees_are_picked()
        {
            Home(true);
            OpenEvent("e1");
            Ui(() => Nav.NavigateToAsync<CreateNewMeetingViewModel>("e1"));
            var meeting = Screen<CreateNewMeetingViewModel>();
            HostPlatform.Run(() =>
            {
                meeting.MeetingTitle.Value = "Sync";
                meeting.Venue.Value = "Lobby";
                meeting.When.Value = new DateTime(2030, 3, 10);
                meeting.Start.Value = TimeSpan.FromHours(14);
                // An end hour before the start hour is enough to stop the first step.
                meeting.End.Value = TimeSpan.FromHours(13);
            });

            Run(meeting.GoNextCommand);
            Assert.Equal("The meeting must end after it starts", Screen<ExtendedNavigationViewModel>().ErrorMessage);

            Ui(() => Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAllAsync());
            // This correction is made directly, while the first values were set inside
            // HostPlatform.Run.
            meeting.End.Value = TimeSpan.FromHours(15);
            Run(meeting.GoNextCommand);
            // The opt-in popup may not be there, so it is answered only if it is the top page.
            if (Top.BindingContext is PopupWithQuestionViewModel optIn)
                Run(optIn.YesCommand);
            var stepTwo = Screen<CreateMeetingStepTwoViewModel>();
            Assert.Equal("Sync", stepTwo.NewMeeting.Title);
            // The end time is the chosen date plus the End span: midnight on that day plus 15
            // hours gives 15:00.
            Assert.Equal(new DateTime(2030, 3, 10, 15, 0, 0), stepTwo.NewMeeting.EndDateTime);
        }

        [Fact]
        public void A_meeting_member_answers_the_invitation()
        {
            // The token is cleared before signing in with a second account, and again in finally,
            // so the next test does not start signed in as that account.
            AppSettings.Token = string.Empty;
            // Blocks on the task because the test method is synchronous.
            Assert.True(Locator.Instance.Resolve<ILoginManager>().LoginAsync("ben@example.com", "Ben#2027").GetAwaiter().GetResult());
            try
            {
                Ui(() => Nav.NavigateToAsync<MainViewModel>());
                OpenEvent("e1");
                // Opens the meeting from the same model a tapped meeting push uses.
                Ui(() => Nav.NavigateToAsync<MeetingsDetailsViewModel>(new PushMeetingModel("m1", "e1")));
                var meeting = Screen<MeetingsDetailsViewModel>();
                // The member sees the RSVP button but has no admin rights.
                Assert.True(meeting.ShowRsvpButton);
                Assert.False(meeting.IsAdmin);

                Run(meeting.OpenRsvpCommand);
                // The answer is chosen by its name in the Rsvps list; the confirmation below
                // quotes that name.
                Run(meeting.ChangeSelectedRsvpCommand, meeting.Rsvps.First(r => r.Name == "Accept"));
                Run(meeting.RsvpCommand);

                Assert.Equal("Your answer \"Accept\" has been sent", Screen<ExtendedNavigationViewModel>().ErrorMessage);
            }
            finally
            {
                AppSettings.Token = string.Empty;
            }
        }

        [Fact]
        public void Signing_up_in_two_steps_registers_the_user_and_signs_them_in()
        {
            Home(false);
            Ui(() => Nav.NavigateToAsync<SignupStepOneViewModel>());
            var stepOne = Screen<SignupStepOneViewModel>();
            stepOne.FirstName.Value = "Dana";
            stepOne.LastName.Value = "Lee";
            // Step one takes only the names; step two takes the address and password and then
            // registers.
            Run(stepOne.ContinueCommand);

            var stepTwo = Screen<SignupStepTwoViewModel>();
            stepTwo.Email.Value = "dana@example.com";
            stepTwo.Password.Value = "Dana#2027x";
            Run(stepTwo.RegisterCommand);

            // Registering ends on the main page with a token stored, so the new user is signed in
            // without a separate login.
            Screen<MainViewModel>();
            Assert.False(string.IsNullOrEmpty(AppSettings.Token));
        }

        [Fact]
        public void Forgot_password_confirms_where_the_instructions_went()
        {
            Home(false);
            Ui(() => Nav.NavigateToAsync<ForgotPasswordViewModel>());
            var forgot = Screen<ForgotPasswordViewModel>();
            forgot.Email.Value = "anna@example.com";
            Run(forgot.ForgotPasswordCommand);

            // The confirmation page's title contains the address the instructions were sent to.
            Assert.Equal("We sent instructions to pick a new password to anna@example.com", Screen<ForgotPasswordConfirmationViewModel>().Title);
        }

        [Fact]
        public void A_chat_message_is_sent_and_shown()
        {
            Home(true);
            OpenEvent("e1");
            Run(Screen<EventDetailsGridViewModel>().GotoMessagesViewCommand);
            var groups = Screen<MessagesListViewModel>();
            // Opens the first chat group in the event's message list.
            Run(groups.GotoMessageDetailsViewCommand, groups.Collection.First());

            var chat = Screen<MessagesDetailsViewModel>();
            chat.Text = "See you at the keynote";
            Run(chat.SendMessageCommand);

            // The sent message is appended at the end of the chat's collection.
            Assert.Equal("See you at the keynote", chat.Collection.Last().Message);
        }

        [Fact]
        public void Signing_out_from_more_returns_to_the_main_page_signed_out()
        {
            Home(true);
            Run(Screen<MainViewModel>().MoreViewModel.SignOutCommand);

            Screen<MainViewModel>();
            // Sign-out leaves the token null or empty and brings the main page back.
            Assert.True(string.IsNullOrEmpty(AppSettings.Token));
        }

        [Fact]
        public void A_bookmarked_session_shows_on_my_schedule()
        {
            Home(true);
            var schedule = OpenSection<ScheduleListViewModel>("Schedule");
            // Bookmarking opens a popup, which is closed before the next bookmark.
            Run(schedule.BookmarkCommand, schedule.GroupCollection.SelectMany(g => g).First(s => s.Title == "Panel: Event apps"));
            Ui(() => Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAllAsync());
            Run(schedule.BookmarkCommand, schedule.GroupCollection.SelectMany(g => g).First(s => s.Title == "Realtime chat with SignalR"));

            // Back to the schedule, on its first day: the bookmark of the second day still counts.
            schedule = OpenSection<ScheduleListViewModel>("Schedule");
            // HasUserSessions is true even though the reopened schedule starts on its first day.
            Assert.True(schedule.HasUserSessions);
            Run(schedule.ShowSubscribedSchedulesCommand);
            // The user schedule's view model is read as the top page's binding context, and its
            // properties through reflection by name.
            var mySchedule = Top.BindingContext;
            Assert.Equal("UserScheduleListViewModel", mySchedule.GetType().Name);
            var groups = (System.Collections.Generic.IEnumerable<IGrouping<DateTime, ScheduleModel>>)mySchedule.GetType().GetProperty("GroupCollection").GetValue(mySchedule);
            // Both bookmarked sessions are listed, in the order shown.
            Assert.Equal(new[] { "Realtime chat with SignalR", "Panel: Event apps" }, groups.SelectMany(g => g).Select(s => s.Title));

            // The panel has no track; the filter still offers the tracks of the other sessions.
            Run(((BaseListViewModelBase<ScheduleModel>)mySchedule).FilterCommand);
            var tracks = (System.Collections.Generic.IEnumerable<ScheduleTrackModel>)mySchedule.GetType().GetProperty("ScheduleTracks").GetValue(mySchedule);
            // Only one track is offered, although two sessions are bookmarked.
            Assert.Equal(new[] { "Cloud" }, tracks.Select(t => t.Name));
            Ui(() => Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAllAsync());
        }

        [Fact]
        public void A_speaker_opens_with_their_sessions()
        {
            Home(true);
            // The speaker's detail page groups the sessions that speaker gives.
            var speakers = OpenSection<SpeakerListViewModel>("Speakers");
            Run(speakers.GotoSpeakerDetailsCommand, speakers.Collection.First(s => s.FullName == "Marco Rossi"));

            var speaker = Screen<SpeakerDetailsViewModel>();
            Assert.Equal("Marco Rossi", speaker.Detail.FullName);
            Assert.Equal(new[] { "Realtime chat with SignalR", "Panel: Event apps" }, speaker.GroupCollection.SelectMany(g => g).Select(s => s.Title));
        }

        [Fact]
        public void A_social_post_is_published_to_the_event_feed()
        {
            Home(true);
            var grid = OpenEvent("e1");
            Ui(() => grid.AssignWork(grid.SectionTitles.First(s => s.Name == "Social")));
            // Opening the social section shows a popup, which is closed before the feed is used.
            Ui(() => Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAllAsync());
            var feed = Screen<SocialMediaPostListViewModel>();
            feed.Text = "Great keynote";
            Run(feed.NewSocialPostCommand);

            // After posting, the new text is in the feed's collection.
            Assert.Contains(feed.Collection, p => p.Text == "Great keynote");
        }

        [Fact]
        public void The_events_date_filter_needs_an_ordered_range_and_keeps_the_events_running_in_it()
        {
            Home(false);
            var events = Screen<MainViewModel>().EventsViewModel;
            Run(events.FilterCommand);
            // The last filter option is the one that uses the from and to dates.
            Run(events.ChangeSelectedFilterCommand, events.EventFilters.Last());
            events.FromDateTime = new DateTime(2030, 4, 30);
            events.ToDateTime = new DateTime(2030, 3, 1);
            Run(events.ApplyFilterCommand);
            // A start date after the end date is refused with this text, and the list is not
            // changed.
            Assert.Equal("The start date must be before the end date", events.ErrorText);

            events.FromDateTime = new DateTime(2030, 3, 11);
            events.ToDateTime = new DateTime(2030, 4, 30);
            Run(events.ApplyFilterCommand);
            // Both events fall inside the range, and they are listed in this order.
            Assert.Equal(new[] { "Mobile Summit 2030", "Partner Workshop" }, events.Collection.Select(e => e.Title));
        }

        [Fact]
        public void A_password_event_opens_only_with_its_password()
        {
            Home(true);
            var events = Screen<MainViewModel>().EventsViewModel;
            Run(events.GotoGridViewCommand, events.Collection.First(e => e.Title == "Partner Workshop"));
            var entry = Screen<PopupWithEntryViewModel>();
            entry.Password = "partner26";
            Run(entry.AccessPasswordCommand);
            // A wrong password keeps the popup open and shows its error, without opening the
            // event.
            Assert.True(entry.ShowError);

            entry.Password = "partner27";
            Run(entry.AccessPasswordCommand);
            Screen<EventDetailsGridViewModel>();
            // The right password opens the event and makes it current.
            Assert.Equal("e3", App.EventId);
        }

        [Fact]
        public void Attendees_are_listed_once_the_user_opts_in()
        {
            Home(true);
            var grid = OpenEvent("e1");
            Ui(() => grid.AssignWork(grid.SectionTitles.First(s => s.Name == "Attendees")));
            // The opt-in question may appear first; it is answered yes only when it is the top
            // page.
            if (Top.BindingContext is PopupWithQuestionViewModel optIn)
                Run(optIn.YesCommand);

            var attendees = Screen<AttendeeListViewModel>();
            Assert.Contains(attendees.Collection, a => a.FullName == "Ben Okafor");
            // The attendee's detail page shows the same name that was chosen from the list.
            Run(attendees.GotoAttendeeDetailsCommand, attendees.Collection.First(a => a.FullName == "Ben Okafor"));
            Assert.Equal("Ben Okafor", Screen<AttendeeDetailsViewModel>().Detail.FullName);
        }

        [Fact]
        public void A_sponsor_is_rated_from_its_details()
        {
            Home(true);
            var sponsors = OpenSection<OrganizationListViewModel>("Sponsors");
            Run(sponsors.GotoOrganizationDetailsCommand, sponsors.Collection.First(o => o.Name == "Northwind"));
            var sponsor = Screen<OrganizationDetailsViewModel>();

            Run(sponsor.OpenRatingCommand);
            var rating = Screen<PopupWithEntryAndRatingViewModel>();
            // Saving with no stars is refused with this message.
            Run(rating.SaveRatingCommand);
            Assert.Equal("Please select a rating", rating.ErrorMessage);

            // The popup closes once the save has finished, so Success is set when it closes.
            var successWhenClosed = false;
            ((PopupWithEntryAndRatingView)Top).CallbackEvent += (sender, r) => successWhenClosed = rating.Success;
            rating.Rating = 4;
            rating.Text = "Helpful";
            Run(rating.SaveRatingCommand);
            Assert.True(rating.Success);
            // Both checks pass only when Success is set before the popup closes.
            Assert.True(successWhenClosed);
        }

        [Fact]
        public void A_photo_opens_full_size_with_its_place_in_the_album()
        {
            Home(true);
            var photos = OpenSection<PhotosListViewModel>("Photos");
            // Opens the last of the two photos in the album.
            Run(photos.GotoDetailsPageCommand, photos.Collection.Last());

            // The title gives the photo's place counted from one, then the album size: the second
            // of two photos reads 2/2.
            Assert.Equal("2/2", Screen<PhotoDetailsViewModel>().PageTitle);
        }

        [Fact]
        public void The_bell_opens_the_events_notifications()
        {
            Home(true);
            // The bell on the event home opens that event's notifications.
            Run(OpenEvent("e1").GotoNotificationsViewCommand);

            Assert.Contains(Screen<NotificationsViewModel>().Collection, n => n.Description == "Your ticket is in My documents.");
        }
    }
}
