/*
 * Exercises the LiteDB repositories directly: creating, finding, updating and deleting events, and
 * the upserts keyed per event and schedule for favourites, ratings, group flags, messages and
 * attendees. xUnit builds a new class instance for each test, so the constructor points the static
 * data folder at a fresh temporary path and each test starts with empty stores. The collection
 * attribute keeps these tests from running alongside other LiteDB tests that share that static
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QuavoNo.Models.Models.Attendee;
using QuavoNo.Models.Models.Events;
using QuavoNo.Models.Models.Message;
using QuavoNo.Models.Models.Schedule;
using QuavoNo.Repository.Base.LiteDB;
using QuavoNo.Repository.Events;
using QuavoNo.Repository.Events.Attendee;
using QuavoNo.Repository.Events.Favorite;
using QuavoNo.Repository.Events.Schedule;
using QuavoNo.Repository.Groups;
using QuavoNo.Repository.Messages;
using QuavoNo.Repository.ScheduleRating;
using Xunit;

namespace QuavoNo.Tests
{
    [Collection("LiteDB")]
    public class RepositoryTests
    {
        public RepositoryTests()
        {
            // DataFolder is static, so this folder applies to every repository created afterwards.
            // A Guid in "N" format makes the path unique per test.
            BaseLiteDbRepository.DataFolder = Path.Combine(Path.GetTempPath(), "quavono-repo-" + Guid.NewGuid().ToString("N"));
        }

        [Fact]
        public void EventsAreStoredFoundUpdatedAndDeleted()
        {
            IEventRepository repository = new EventRepository();
            var events = new List<Event> { new Event { Id = "e1", EventId = "e1", Title = "A", IsEventOnline = true }, new Event { Id = "e2", EventId = "e2", Title = "B" } };
            Assert.True(repository.Create(events));
            // Saving the same two events again still leaves two, so Create replaces records that
            // have the same Id.
            Assert.True(repository.Create(events));
            Assert.Equal(2, repository.FindAll().Count());
            // The database file, QuavoNo.db, is created inside DataFolder.
            Assert.True(File.Exists(Path.Combine(BaseLiteDbRepository.DataFolder, "QuavoNo.db")));

            var stored = repository.FindOne(r => r.EventId == "e1");
            stored.IsRegisteredToEvent = true;
            Assert.True(repository.Update(stored));
            Assert.True(repository.FindByCondition(r => r.EventId == "e1").Single().IsRegisteredToEvent);

            Assert.True(repository.Delete(r => r.EventId == "e1"));
            // Delete returns true only when a record matched. A second call finds none and returns
            // false.
            Assert.False(repository.Delete(r => r.EventId == "e1"));
            Assert.Null(repository.FindOne(r => r.EventId == "e1"));
            Assert.True(repository.Reset(false));
            Assert.Empty(repository.FindAll());
        }

        [Fact]
        public void ScheduleFavoritesAreKeptPerEventAndSchedule()
        {
            var repository = new ScheduleFavoriteRepository();
            Assert.True(repository.SaveFavorite(new ScheduleFavorite { EventId = "e1", ScheduleId = "s1", Favorite = true }));
            Assert.True(repository.SaveFavorite(new ScheduleFavorite { EventId = "e1", ScheduleId = "s2", IsReminder = true }));
            // The key is the event id plus the schedule id, so this save replaces the first s1
            // record and the count stays at 2.
            Assert.True(repository.SaveFavorite(new ScheduleFavorite { EventId = "e1", ScheduleId = "s1", Favorite = true, IsCalendar = true }));

            Assert.Equal(2, repository.FindAll().Count());
            Assert.True(repository.IsFavorite("e1", "s1"));
            Assert.True(repository.IsCalendarSet("e1", "s1"));
            Assert.False(repository.IsFavorite("e1", "s2"));
            Assert.True(repository.IsReminderAdded("e1", "s2"));
            // The same schedule under another event is a separate key, with no record.
            Assert.False(repository.IsFavorite("e2", "s1"));
        }

        [Fact]
        public void EventFavoriteFlagsCarryOverBetweenSaves()
        {
            var repository = new EventFavoriteRepository();
            repository.SaveFavorite(new EventFavorite { EventId = "e1", Favorite = true });
            // Each call sets one more flag on the single record for "e1".
            repository.RegisterPush(new EventFavorite { EventId = "e1" });
            repository.RegisterUserAlerted(new EventFavorite { EventId = "e1" });
            repository.UnlockEvent(new EventFavorite { EventId = "e1" });
            Assert.True(repository.IsFavorite("e1"));
            // Saving the favourite flag again changes only that flag. The push, alerted and
            // unlocked flags set earlier carry over.
            repository.SaveFavorite(new EventFavorite { EventId = "e1", Favorite = false });

            Assert.Single(repository.FindAll());
            Assert.False(repository.IsFavorite("e1"));
            Assert.True(repository.IsPushRegistered("e1"));
            Assert.True(repository.IsEventUnlocked("e1"));
            Assert.True(repository.IsUserAlerted("e1"));
        }

        [Fact]
        public void RatingIsUpsertedPerEventAndSchedule()
        {
            var repository = new ScheduleRatingRepository();
            // A missing rating comes back as an object with Rating 0, not as null.
            Assert.Equal(0, repository.GetRating("e1", "s1").Rating);
            repository.SaveRating(new ScheduleRating { EventId = "e1", ScheduleId = "s1", Rating = 3 });
            repository.SaveRating(new ScheduleRating { EventId = "e1", ScheduleId = "s2", Rating = 1 });
            // The same event and schedule key overwrites the rating of 3 with 5.
            repository.SaveRating(new ScheduleRating { EventId = "e1", ScheduleId = "s1", Rating = 5 });

            Assert.Equal(5, repository.GetRating("e1", "s1").Rating);
            Assert.Equal(1, repository.GetRating("e1", "s2").Rating);
            Assert.Equal(2, repository.FindAll().Count());
        }

        [Fact]
        public void GroupFlagsAndMessagesAreFoundByGroupId()
        {
            var groups = new GroupRepository();
            var synced = new DateTimeOffset(2026, 1, 2, 3, 4, 5, TimeSpan.FromHours(2));
            // Neither update needs an existing record. Both end up on the one record that FindOne
            // finds for group 7.
            groups.UpdateBlocked(7, true);
            groups.UpdateLastSyncDate(7, synced);
            var group = groups.FindOne(r => r.GroupId == 7);
            Assert.True(group.Blocked);
            // DateTimeOffset equality compares instants, so the check holds even if the offset is
            // stored differently.
            Assert.Equal(synced, group.LastSyncDate);

            var messages = new MessagesRepository();
            messages.Create(new Message { Id = "m1", GroupId = 7 });
            messages.Create(new Message { Id = "m2", GroupId = 8 });
            Assert.Equal("m1", messages.GetMessagesByGroupId(7).Single().Id);
            // Removal is by group id only, so group 8's message stays.
            Assert.True(messages.RemoveMessagesByGroupId(7));
            Assert.Empty(messages.GetMessagesByGroupId(7));
            Assert.Single(messages.GetMessagesByGroupId(8));
        }

        [Fact]
        public void AttendeesSavedTwiceAreNotDuplicated()
        {
            var repository = new EventAttendeeRepository();
            var attendees = new List<EventAttendee> { new EventAttendee { EventAttendeeId = "a1" }, new EventAttendee { EventAttendeeId = "a2" } };
            repository.SaveEventAttendees(attendees, "e1");
            // The second save adds nothing, because attendees are matched by EventAttendeeId
            // within an event.
            repository.SaveEventAttendees(attendees, "e1");
            Assert.Equal(2, repository.GetEventAttendees("e1").Count);
            // An event with no saved attendees gives an empty result rather than null.
            Assert.Empty(repository.GetEventAttendees("e2"));
        }
    }
}
