/*
 * Keeps an event's meeting data in step between the meeting service and local storage, and tracks
 * the calendar and reminder choices for each meeting. LoadMeetings fetches from the service and
 * replaces the event's cached meetings, which LoadOfflineMeetings then reads back without a
 * service call. The calendar and reminder methods check the favorites repository first, then write
 * a whole MeetingFavorite record, copying the meeting's other flags so only one setting changes.
 * Cancelling, RSVPs and single-meeting fetches go to the service only.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuavoNo.Models;
using QuavoNo.Models.Models.Meeting;
using QuavoNo.Models.Models.Schedule;
using QuavoNo.Repository.Events.Schedule;
using QuavoNo.Repository.Meeting;
using QuavoNo.Services.Meeting;

namespace QuavoNo.Managers.Meeting
{
    public class MeetingManager : IMeetingManager
    {
        /// <summary>
        /// Holds the calendar, reminder and subscription flags, looked up by event id together with
        /// meeting id.
        /// </summary>
        private readonly IMeetingFavoriteRepository meetingFavoriteRepository;
                
        private readonly IMeetingService meetingService;
        private readonly IMeetingRepository meetingRepository;

        public MeetingManager(IMeetingFavoriteRepository meetingFavoriteRepository,
            IMeetingService meetingService, IMeetingRepository meetingRepository)
        {
            this.meetingFavoriteRepository = meetingFavoriteRepository;
            this.meetingService = meetingService;
            this.meetingRepository = meetingRepository;
        }

        /// <summary>
        /// Returns false without writing when the calendar flag is already set. Otherwise it saves
        /// IsCalendar true, copies the subscription and reminder state from the meeting, and
        /// returns the repository's result.
        /// </summary>
        public bool AddCalendarToMeeting(string eventId, MeetingModel meeting)
        {
            if (meetingFavoriteRepository.IsCalendarSet(eventId, meeting.Id))
            {
                return false;
            }

            return meetingFavoriteRepository.SaveFavorite(new MeetingFavorite
            {
                EventId = eventId,
                MeetingId = meeting.Id,
                IsCalendar = true,
                Favorite = meeting.IsUserSubscribed,
                IsReminder = meeting.IsUserReminded
            });
        }

        /// <summary>
        /// Works like AddCalendarToMeeting but for the reminder flag. The calendar state is carried
        /// over from meeting.IsCalendarAdded.
        /// </summary>
        public bool AddReminderToMeeting(string eventId, MeetingModel meeting)
        {
            if (meetingFavoriteRepository.IsReminderAdded(eventId, meeting.Id))
            {
                return false;
            }
            return meetingFavoriteRepository.SaveFavorite(new MeetingFavorite
            {
                EventId = eventId,
                MeetingId = meeting.Id,
                IsCalendar = meeting.IsCalendarAdded,
                Favorite = meeting.IsUserSubscribed,
                IsReminder = true
            });
        }

        /// <summary>
        /// Returns true only for a non-null response that reports success.
        /// </summary>
        public async Task<bool> CancelMeeting(string meetingId)
        {
            var response = await meetingService.CancelMeeting(meetingId);
            if (response != null && response.Succeeded)
            {
                return true;
            }

            return false;
        }

        public async Task<MeetingData> GetMeeting(string meetingId)
        {
            var response = await meetingService.GetMeeting(meetingId);
            
            // A response that did not succeed gives null, so callers must handle a null meeting.
            if (response.Succeeded)
            {
                return response.Data;
            }

            return null;
        }

        public bool IsCalenderAdded(string eventId, string meetingId)
        {
            return meetingFavoriteRepository.IsCalendarSet(eventId, meetingId);
        }

        public bool IsReminderAdded(string eventId, string meetingId)
        {
            return meetingFavoriteRepository.IsReminderAdded(eventId, meetingId);
        }

        /// <summary>
        /// On success the event's cached meetings are replaced by the server's list. On a null or
        /// failed response the cache is left as it was and an empty list is returned.
        /// </summary>
        public async Task<List<MeetingData>> LoadMeetings(string eventId, string eventAttendeeId)
        {
            var response = await meetingService.GetMeetings(eventId, eventAttendeeId);

            if (response != null && response.Succeeded)
            {
                // Deleting first keeps the cache equal to the server list. With 5 meetings cached
                // and 3 returned, the event ends up with exactly those 3.
                meetingRepository.Delete(x => x.EventId == eventId);

                foreach (var meetingData in response.Data)
                {
                    // The server's MeetingId is copied into Id before each record is stored, so
                    // the cached record and the returned data carry the same id.
                    meetingData.Id = meetingData.MeetingId;
                    meetingRepository.Create(meetingData);
                }

                return response.Data;
            }

            return new List<MeetingData>();
        }

        public List<MeetingData> LoadOfflineMeetings(string eventId)
        {
            return meetingRepository.FindByCondition(x => x.EventId == eventId).ToList();
        }

        /// <summary>
        /// Returns false when no reminder is set. Otherwise it writes IsReminder false and keeps
        /// the calendar and subscription flags from the meeting.
        /// </summary>
        public bool RemoveReminderFromMeeting(string eventId, MeetingModel meeting)
        {
            if (!meetingFavoriteRepository.IsReminderAdded(eventId, meeting.Id))
            {
                return false;
            }

            return meetingFavoriteRepository.SaveFavorite(new MeetingFavorite
            {
                EventId = eventId,
                MeetingId = meeting.Id,
                IsReminder = false,
                IsCalendar = meeting.IsCalendarAdded,
                Favorite = meeting.IsUserSubscribed
            });
        }

        /// <summary>
        /// Returns true only when the response is non-null, reports success and carries Data equal
        /// to true.
        /// </summary>
        public async Task<bool> Rsvp(string userMeetingId, MeetingRequestStatus meetingRequestStatus)
        {
            var response = await meetingService.UpdateMeetingStatus(userMeetingId, meetingRequestStatus);
            return response != null && response.Succeeded && response.Data;
        }
    }
}
