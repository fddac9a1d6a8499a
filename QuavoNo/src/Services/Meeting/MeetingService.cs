using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using QuavoNo.Helpers;
using QuavoNo.Models.Models.Meeting;
using QuavoNo.Services.Base;
using QuavoNo.Services.Http;

namespace QuavoNo.Services.Meeting
{
    /// <summary>
    /// Service to call ItemMeeting API for crud operation on meeting and meeting attendees
    /// </summary>
    public class MeetingService : BaseService, IMeetingService
    {
        public MeetingService(IHttpService httpService) : base(httpService) { }

        /// <summary>
        /// Cancels meeting
        /// </summary>
        /// <param name="meetingId">Id of meeting to be cancelled</param>
        /// <returns></returns>
        public async Task<MeetingCreateResponse> CancelMeeting(string meetingId)
        {
            // Every method here builds its URL the same way: the meeting API base URL followed by
            // a relative path. The base URL is expected to end with a separator, because nothing
            // is added between the two parts.
            var strBuilder = new StringBuilder();
            strBuilder.Append(Helper.MeetingApiBaseUrl);
            // The meeting id is appended to the query string without encoding, so an id must not
            // contain characters such as '&' or '#'.
            strBuilder.Append("Meeting/Cancel?meetingId=" + meetingId);
            // The body is an empty string and the id goes only in the query string. The
            // subscription key header goes with every meeting API call, and a request without it
            // would not carry the key.
            var response = await HttpService.PutAsync<string>(strBuilder.ToString(), string.Empty, null, null, new Dictionary<string, string>() { { "Ocp-Apim-Subscription-Key", Helper.SubscriptionKey } });
            // On any unsuccessful response the method returns null rather than throwing, so
            // callers must check for null before reading the result.
            if (response.Success)
            {
                return MeetingCreateResponse.FromJson(response.Response);
            }
            return null;
        }

        /// <summary>
        /// Create meeting for given arguments and returns meeting response.
        /// </summary>
        /// <param name="meetingRequest">Parameters needed to create meeting</param>
        /// <returns></returns>
        public async Task<MeetingCreateResponse> CreateMeeting(MeetingRequest meetingRequest)
        {
            var strBuilder = new StringBuilder();
            strBuilder.Append(Helper.MeetingApiBaseUrl);
            strBuilder.Append("Meeting/Create");
            // The request object is passed as the body, while the form and query arguments stay
            // null. The result is parsed the same way as for cancel and update.
            var response = await HttpService.PostAsync(strBuilder.ToString(), meetingRequest, null, null, new Dictionary<string, string>() { { "Ocp-Apim-Subscription-Key", Helper.SubscriptionKey } });
            if (response.Success)
            {
                return MeetingCreateResponse.FromJson(response.Response);
            }
            return null;
        }

        /// <summary>
        /// Gets meeting info for given arguments and returns meeting response.
        /// </summary>
        /// <param name="meetingId">Id of meeting to fetch meeting information</param>
        /// <returns></returns>
        public async Task<GetMeetingResponse> GetMeeting(string meetingId)
        {
            var strBuilder = new StringBuilder();
            strBuilder.Append(Helper.MeetingApiBaseUrl);
            // The meeting id goes into the query string without encoding. An unsuccessful response
            // gives null.
            strBuilder.Append("Meeting/Id?meetingId=" + meetingId);
            var response = await HttpService.GetAsync(strBuilder.ToString(), null, new Dictionary<string, string>() { { "Ocp-Apim-Subscription-Key", Helper.SubscriptionKey } }) ;
            if (response.Success)
            {
                return GetMeetingResponse.FromJson(response.Response);
            }
            return null;
        }

        /// <summary>
        /// Get list of meeting based on event Id and attendee id
        /// </summary>
        /// <param name="eventId">id of event to get meeting for</param>
        /// <param name="eventAttendeeId">id of attendee to get meeting of</param>
        /// <returns></returns>
        public async Task<MeetingResponse> GetMeetings(string eventId, string eventAttendeeId)
        {
            var strBuilder = new StringBuilder();
            strBuilder.Append(Helper.MeetingApiBaseUrl);
            // Both ids are joined into the query string without encoding. For example, eventId "5"
            // and attendeeId "9" give "Meeting?eventId=5&attendeeId=9".
            strBuilder.Append("Meeting?eventId=" + eventId + "&attendeeId=" + eventAttendeeId);
            var response = await HttpService.GetAsync(strBuilder.ToString(), null, new Dictionary<string, string>() { { "Ocp-Apim-Subscription-Key", Helper.SubscriptionKey } });
            if (response.Success)
            {
                return MeetingResponse.FromJson(response.Response);
            }
            return null;
        }

        /// <summary>
        /// Update meeting with given parameters.
        /// </summary>
        /// <param name="meetingRequest">Parameters for meeting</param>
        /// <returns></returns>
        public async Task<MeetingCreateResponse> UpdateMeeting(MeetingRequest meetingRequest)
        {
            var strBuilder = new StringBuilder();
            strBuilder.Append(Helper.MeetingApiBaseUrl);
            strBuilder.Append("Meeting/Update");
            // This uses PUT with the whole request object as the body. Both update and cancel
            // return the same response type as create.
            var response = await HttpService.PutAsync(strBuilder.ToString(), meetingRequest, null, null, new Dictionary<string, string>() { { "Ocp-Apim-Subscription-Key", Helper.SubscriptionKey } });
            if (response.Success)
            {
                return MeetingCreateResponse.FromJson(response.Response);
            }
            return null;
        }

        /// <summary>
        /// Update meeting status of attendee with given parameters.
        /// </summary>
        /// <param name="userMeetingId">Id of userMeeting meeting to update</param>
        /// <param name="meetingRequestStatus">How to update meeting for a given user</param>
        /// <returns></returns>
        public async Task<MeetingStatusResponse> UpdateMeetingStatus(string userMeetingId, MeetingRequestStatus meetingRequestStatus)
        {
            var strBuilder = new StringBuilder();
            strBuilder.Append(Helper.MeetingApiBaseUrl);
            strBuilder.Append("UserMeeting/Status");
            // There is no body here. The user meeting id and the status name go in as query
            // parameters instead. The status is sent as the enum member name produced by
            // ToString(), so renaming a MeetingRequestStatus member changes what the API receives.
            var response = await HttpService.PostAsync<MeetingStatusResponse>(strBuilder.ToString(), null, null, new Dictionary<string, string>() { { "userMeetingId", userMeetingId }, { "status", meetingRequestStatus.ToString() } }, new Dictionary<string, string>() { { "Ocp-Apim-Subscription-Key", Helper.SubscriptionKey } });
            if (response.Success)
            {
                return MeetingStatusResponse.FromJson(response.Response);
            }
            return null;
        }

    }
}
