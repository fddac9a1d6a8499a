/*
 * Declares meeting creation, update, cancellation, lookups and status changes. Create, update and
 * cancel share MeetingCreateResponse, and the list lookup needs both an event id and an attendee
 * id.
 */
using System.Threading.Tasks;
using QuavoNo.Models.Models.Meeting;

namespace QuavoNo.Services.Meeting
{
    public interface IMeetingService
    {
        Task<MeetingCreateResponse> CancelMeeting(string meetingId);
        Task<MeetingCreateResponse> CreateMeeting(MeetingRequest meetingRequest);
        Task<GetMeetingResponse> GetMeeting(string meetingId);
        Task<MeetingResponse> GetMeetings(string eventId, string eventAttendeeId);
        Task<MeetingCreateResponse> UpdateMeeting(MeetingRequest meetingRequest);
        Task<MeetingStatusResponse> UpdateMeetingStatus(string userMeetingId, MeetingRequestStatus meetingRequestStatus);
    }
}
