// The event content jobs (meetings, messages, pushes, social posts, videos, documents), one short test each,
// through the view model NavigationService creates for the page (see AppStartTests for the fixture).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Host;
using QuavoNo.Managers.Events.Attendee;
using QuavoNo.Models;
using QuavoNo.Repository.Events.Attendee.Favorite;
using QuavoNo.Services.Chat;
using QuavoNo.ViewModels;
using QuavoNo.ViewModels.Base;
using QuavoNo.ViewModels.Meeting;
using QuavoNo.ViewModels.Messages;
using QuavoNo.Views.PopUp;
using Rg.Plugins.Popup.Services;
using Shiny;
using Shiny.Push;
using Xunit;
using static QuavoNo.Tests.AppStartTests;

namespace QuavoNo.Tests
{
    /// <summary>
    /// This class joins the LiteDB collection too, so its tests never run at the same time as the
    /// account or start tests on the one shared app.
    /// </summary>
    [Collection("LiteDB")]
    public class EventContentJobsTests : IClassFixture<AppFixture>
    {
        /// <summary>Each test starts signed in as Anna, opted in to e1's attendee list.</summary>
        public EventContentJobsTests(AppFixture app)
        {
            // xUnit builds a new instance for each test, so this runs before every test. The
            // manager's task is waited on synchronously because a constructor cannot await.
            Home(true);
            Locator.Instance.Resolve<IEventAttendeeManager>().OptInAttendee("e1").GetAwaiter().GetResult();
        }

        /// <summary>
        /// Closes popups such as the result messages the jobs open, so that Screen reads the page
        /// beneath them.
        /// </summary>
        private static void CloseAll() => Ui(() => PopupNavigation.Instance.PopAllAsync());

        /// <summary>
        /// GroupCollection holds groups of meetings. Flattening them lets a test search every
        /// meeting on the list page now on top.
        /// </summary>
        private static IEnumerable<MeetingModel> Meetings() => Screen<MeetingsViewModel>().GroupCollection.SelectMany(g => g);

        /// <summary>
        /// Creates a meeting on e1 with Ben Okafor as the one picked attendee and returns it as the
        /// list shows it: 14 h to 14.5 h gives a 14:00 to 14:30 slot.
        /// </summary>
        private static MeetingModel CreateMeeting(string title)
        {
            Run(OpenSection<MeetingsViewModel>("Meetings").GotoCreateMeetingViewCommand);
            var stepOne = Screen<CreateNewMeetingViewModel>();
            HostPlatform.Run(() =>
            {
                stepOne.MeetingTitle.Value = title;
                stepOne.Venue.Value = "Hall B";
                stepOne.When.Value = new DateTime(2030, 3, 11);
                stepOne.Start.Value = TimeSpan.FromHours(14);
                stepOne.End.Value = TimeSpan.FromHours(14.5);
            });
            Run(stepOne.GoNextCommand);
            var stepTwo = Screen<CreateMeetingStepTwoViewModel>();
            Run(stepTwo.SelectAttendeeCommand, stepTwo.Collection.First(a => a.FullName == "Ben Okafor"));
            Run(stepTwo.NextCommand);
            // The success message sits in a popup over the meetings list, which CloseAll then
            // uncovers.
            Assert.Equal("Your meeting has been created", Screen<ExtendedNavigationViewModel>().ErrorMessage);
            CloseAll();
            // The meeting is found by title, so callers pass titles no other test uses.
            return Meetings().First(m => m.Title == title);
        }

        private static MessagesListViewModel OpenMessages()
        {
            Run(OpenEvent("e1").GotoMessagesViewCommand);
            return Screen<MessagesListViewModel>();
        }

        private static MessagesDetailsViewModel OpenSpeakersCorner()
        {
            var groups = OpenMessages();
            // MS27 speakers corner is a group listed for e1 in the server's data, and several
            // tests below use its chat.
            Run(groups.GotoMessageDetailsViewCommand, groups.Collection.First(g => g.Name == "MS27 speakers corner"));
            return Screen<MessagesDetailsViewModel>();
        }

        private static void Choose(MessagesDetailsViewModel chat, eMessageOptionType option)
        {
            // Opens the chat's options menu, then picks the entry of the given option type.
            Run(chat.OpenMessageOptionsCommand);
            Run(chat.SelectMessageMenuOptionCommand, chat.MessageOptions.First(o => o.MessageOptionType == option));
        }

        [Fact]
        public void A_meeting_created_in_two_steps_is_listed_at_the_time_picked_in_the_events_zone()
        {
            var meeting = CreateMeeting("Roadmap");

            // The listed time equals the 14 h and 14.5 h picked in CreateMeeting, with no shift by
            // time zone conversion.
            Assert.Equal("14:00 - 14:30", meeting.Time);
            // ea2 is Ben Okafor's id, as the hub test further down posts it. The asserted order
            // puts him ahead of ea1.
            Assert.Equal(new[] { "ea2", "ea1" }, meeting.Members.Select(m => m.UserId));
        }

        [Fact]
        public void An_edited_meeting_keeps_its_time_and_its_organiser()
        {
            var list = OpenSection<MeetingsViewModel>("Meetings");
            // m1 is a meeting already in the server's data, starting at 13:00 as the next assert
            // checks.
            Run(list.GotoDetailsViewCommand, Meetings().First(m => m.Id == "m1"));
            Run(Screen<MeetingsDetailsViewModel>().EditMeetingCommand);
            var stepOne = Screen<CreateNewMeetingViewModel>();
            Assert.Equal(TimeSpan.FromHours(13), stepOne.Start.Value);

            // Opting in on the way keeps the meeting's other member picked, off the pick list.
            Locator.Instance.Resolve<IEventAttendeeFavoriteRepository>().Reset(false);
            // After the Reset(false) above, going next brings up a question popup, which is
            // answered yes to opt in on the way.
            Run(stepOne.GoNextCommand);
            Run(Screen<PopupWithQuestionViewModel>().YesCommand);
            var stepTwo = Screen<CreateMeetingStepTwoViewModel>();
            Assert.Equal(new[] { "Ben Okafor" }, stepTwo.SelectedAttendees.Select(a => a.FullName));
            // Ben is already picked, so he is left off the pick list rather than offered twice.
            Assert.DoesNotContain(stepTwo.Collection, a => a.FullName == "Ben Okafor");
            Run(stepTwo.NextCommand);
            Assert.Equal("Your meeting has been updated", Screen<ExtendedNavigationViewModel>().ErrorMessage);
            CloseAll();
            Run(Screen<MeetingsViewModel>().GotoDetailsViewCommand, Meetings().First(m => m.Id == "m1"));

            var details = Screen<MeetingsDetailsViewModel>();
            // IsAdmin shows Anna is still the organiser after the edit, and the meeting keeps its
            // 13:00 start and half-hour length.
            Assert.True(details.IsAdmin);
            Assert.Equal("13:00 - 13:30", details.Detail.Time);
        }

        [Fact]
        public void A_cancelled_meeting_leaves_the_meetings_list()
        {
            var meeting = CreateMeeting("Retro");
            // Details are opened on the meeting model that CreateMeeting returned from the list.
            Run(Screen<MeetingsViewModel>().GotoDetailsViewCommand, meeting);
            Run(Screen<MeetingsDetailsViewModel>().CancelMeetingCommand);
            Run(Screen<PopupWithQuestionViewModel>().YesCommand);

            // Meetings() reads the view model on top, so this also requires the cancel to land
            // back on the meetings list.
            Assert.DoesNotContain(Meetings(), m => m.Title == "Retro");
        }

        [Fact]
        public void A_group_is_created_in_two_steps_and_opens_its_chat()
        {
            // eFlockMessageType.Group starts a named group of several attendees; the private chat
            // test below passes Private instead.
            Run(OpenMessages().GotoCreateGroupViewCommand, eFlockMessageType.Group);
            var pick = Screen<MessagesCreateGroupViewModel>();
            Run(pick.SelectAttendeeCommand, pick.Collection.First(a => a.FullName == "Ben Okafor"));
            Run(pick.SelectAttendeeCommand, pick.Collection.First(a => a.FullName == "Carla Diaz"));
            Run(pick.NextCommand);
            var stepTwo = Screen<MessagesCreateGroupStepTwoViewModel>();
            stepTwo.GroupName = "Design crew";
            Run(stepTwo.SaveCommand);
            // Popups left by the save are closed, so the chat page beneath them can be read.
            CloseAll();

            Assert.Equal("Design crew", Screen<MessagesDetailsViewModel>().GroupName);
        }

        [Fact]
        public void A_private_chat_is_listed_under_the_other_attendee_and_not_started_twice()
        {
            var groups = OpenMessages();
            for (var i = 0; i < 2; i++)
            {
                Run(groups.GotoCreateGroupViewCommand, eFlockMessageType.Private);
                var pick = Screen<MessagesCreateGroupViewModel>();
                Run(pick.SelectAttendeeCommand, pick.Collection.First(a => a.FullName == "Carla Diaz"));
                // Each Yes answers the question raised by picking Carla. After the second pick and
                // Yes, the top popup must ask about the existing chat.
                Run(Screen<PopupWithQuestionViewModel>().YesCommand);
            }

            Assert.Equal("You have an existing chat with Carla Diaz. Do you want to go to messages?", Screen<PopupWithQuestionViewModel>().ErrorMessage);
            // The list view model opened at the start must hold one chat named after Carla, not
            // two.
            Assert.Single(groups.Collection, g => g.Name == "Carla Diaz");
        }

        [Fact]
        public async Task A_message_from_another_attendee_arrives_over_the_hub()
        {
            var chat = OpenSpeakersCorner();
            // The message is posted as Ben (ea2) to group 1 on the messaging server, taken here to
            // be the speakers corner chat that is open.
            using (var http = new HttpClient())
                (await http.PostAsync(Helper.MessagingBaseUrl + "/api/Message", new StringContent(
                    "{\"groupId\":1,\"userId\":\"ea2\",\"name\":\"Ben Okafor\",\"message\":\"Coffee after the keynote?\",\"messageType\":0}",
                    System.Text.Encoding.UTF8, "application/json"))).EnsureSuccessStatusCode();

            // Polls on the UI thread up to 50 times 100 ms, about five seconds, for the hub to
            // deliver the message. The assert after the loop reports the failure if it never came.
            for (var i = 0; i < 50 && !HostPlatform.Run(() => chat.Collection.Any(m => m.Message == "Coffee after the keynote?")); i++)
                Thread.Sleep(100);
            Assert.Contains(chat.Collection, m => m.Message == "Coffee after the keynote?");
        }

        [Fact]
        public void A_chat_opened_again_leaves_no_earlier_hub_connection_open()
        {
            var chatService = Locator.Instance.Resolve<IChatService>();
            OpenSpeakersCorner();
            // The first connection is kept so its state can be checked after the chat is opened
            // again.
            var first = chatService.Connection;
            OpenSpeakersCorner();

            Assert.NotSame(first, chatService.Connection);
            // The state is compared as text: opening the chat anew must have stopped the earlier
            // connection, not just replaced it.
            Assert.Equal("Disconnected", first.State.ToString());
        }

        [Fact]
        public void Clearing_a_chats_history_from_its_options_empties_it()
        {
            var chat = OpenSpeakersCorner();
            // Requiring some history first makes the clearing below observable.
            Assert.NotEmpty(chat.Collection);

            Choose(chat, eMessageOptionType.ClearHistory);

            Assert.Empty(chat.Collection);
        }

        [Fact]
        public void Muting_a_chat_drops_the_attendees_push_tag_and_unmuting_restores_it()
        {
            var chat = OpenSpeakersCorner();
            // Per the test's name, ea1 is the attendee's push tag that muting removes.
            Choose(chat, eMessageOptionType.MuteNotification);
            Assert.True(chat.NotificationMuted);
            Assert.DoesNotContain("ea1", ShinyHost.Resolve<IPushManager>().TryGetTags());

            // Opening the muted chat again leaves the tag off.
            chat = OpenSpeakersCorner();
            // The reopened chat must read its muted state back, not start unmuted.
            Assert.True(chat.NotificationMuted);
            Assert.DoesNotContain("ea1", ShinyHost.Resolve<IPushManager>().TryGetTags());

            // MuteNotification toggles, so choosing it a second time unmutes and puts ea1 back.
            Choose(chat, eMessageOptionType.MuteNotification);
            Assert.False(chat.NotificationMuted);
            Assert.Contains("ea1", ShinyHost.Resolve<IPushManager>().TryGetTags());
        }

        [Fact]
        public void A_photo_post_is_published_and_its_image_saved_from_its_details_and_a_cancelled_photo_is_dropped()
        {
            // The GUID keeps the temp file name unique, and QUAVONO_MEDIA_FILE names the file for
            // the gallery pick.
            var photo = Path.Combine(Path.GetTempPath(), "quavono-post-" + Guid.NewGuid().ToString("N") + ".png");
            File.WriteAllBytes(photo, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAQAAAAECAIAAAAmkwkpAAAAEElEQVR4nGP4z8AARwzEcQCukw/x0F8jngAAAABJRU5ErkJggg=="));
            Environment.SetEnvironmentVariable("QUAVONO_MEDIA_FILE", photo);
            try
            {
                var grid = OpenEvent("e1");
                Ui(() => grid.AssignWork(grid.SectionTitles.First(s => s.Name == "Social")));
                // Popups opened with the Social section are closed, so the feed page is on top.
                CloseAll();
                var feed = Screen<SocialMediaPostListViewModel>();
                Run(feed.OpenGalleryCommand);
                // Yes lets the gallery pick go ahead, which then shows the compose popup read
                // next.
                Run(Screen<PopupWithQuestionViewModel>().YesCommand);
                // The compose popup is the top page, and the command run below comes from the
                // single tap recognizer on its Cancel label.
                var compose = Assert.IsType<PopupSocialMediaPostView>(Top);
                // Cancel drops the picked photo: the next text post goes without it.
                Run(HostPlatform.Run(() => Descendants(compose).OfType<Xamarin.Forms.Label>().Single(l => l.Text == "Cancel").GestureRecognizers.OfType<Xamarin.Forms.TapGestureRecognizer>().Single().Command));
                feed.Text = "Words only";
                Run(feed.NewSocialPostCommand);
                // An empty LargeImageUrl on the text-only post shows the cancelled photo was not
                // attached.
                Assert.True(string.IsNullOrEmpty(feed.Collection.First(p => p.Text == "Words only").LargeImageUrl));

                Run(feed.OpenGalleryCommand);
                Run(Screen<PopupWithQuestionViewModel>().YesCommand);
                feed.Text = "Stage view";
                // This time the photo is kept, and the post is sent with the compose popup's own
                // command.
                Run(feed.NewSocialPostPopupCommand);

                Run(feed.OpenSocialPostCommand, feed.Collection.First(p => p.Text == "Stage view"));
                Run(Screen<SocialMediaDetailsViewModel>().DownloadImageCommand);
                // The download result is read from the message popup's view model.
                Assert.Equal("Image saved succesfully", Screen<ExtendedNavigationViewModel>().ErrorMessage);
            }
            finally
            {
                Environment.SetEnvironmentVariable("QUAVONO_MEDIA_FILE", null);
            }
        }

        [Fact]
        public void A_video_opens_in_the_web_browser()
        {
            var videos = OpenSection<VideosListViewModel>("Videos");
            Run(videos.GotoWebViewPageCommand, videos.Collection.Single());

            // e1 has exactly one video, and its URL is handed to the in-app browser page.
            Assert.Equal("https://video.example/ms27-teaser.mp4", Screen<WebBrowserViewModel>().Url);
        }

        [Fact]
        public void A_document_is_listed_and_opens_from_its_downloaded_file()
        {
            var documents = OpenSection<PDFListViewModel>("Documents");
            // Programme must be the single document listed for e1.
            Assert.Equal(new[] { "Programme" }, documents.Collection.Select(d => d.Name));
            Run(documents.GotoDocumentDetailsCommand, documents.Collection.Single());

            // Url is a local file path here. Finding the %PDF header that opens every PDF file
            // shows the document was downloaded before it was opened.
            Assert.StartsWith("%PDF", File.ReadAllText(Screen<PDFViewerViewModel>().Url));
        }
    }
}
