/*
 * Contract for an event's meetings: loading lists, reading or cancelling one by id, answering a
 * request, and local reminder and calendar flags keyed by event and meeting id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuavoNo.Models;
using QuavoNo.Models.Models.Meeting;

namespace QuavoNo.Managers.Meeting
{
    public interface IMeetingManager
    {
        bool AddCalendarToMeeting(string eventId, MeetingModel meeting);
        bool AddReminderToMeeting(string eventId, MeetingModel meeting);
        bool RemoveReminderFromMeeting(string eventId, MeetingModel meeting);
        Task<bool> CancelMeeting(string meetingId);
        Task<MeetingData> GetMeeting(string meetingId);
        bool IsCalenderAdded(string eventId, string meetingId);
        bool IsReminderAdded(string eventId, string meetingId);
        Task<List<MeetingData>> LoadMeetings(string eventId, string eventAttendeeId);
        List<MeetingData> LoadOfflineMeetings(string eventId);
        /// <summary>
        /// Takes the user-meeting id rather than the meeting id, together with the chosen request
        /// status.
        /// </summary>
        Task<bool> Rsvp(string userMeetingId, MeetingRequestStatus meetingRequestStatus);
    }
}
