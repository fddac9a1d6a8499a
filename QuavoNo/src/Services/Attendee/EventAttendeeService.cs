/*
 * Reaches attendee endpoints on two APIs through IHttpService. Attendee lists, the single attendee
 * record and opt-in use the main API base URL. Both customization lookups use the meeting API and
 * send a subscription-key header. Each method makes one request and parses the body with the
 * model's own JSON factory only when the response reports success.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuavoNo.Helpers;
using QuavoNo.Models.Models.Attendee;
using QuavoNo.Models.Models.Schedule;
using QuavoNo.Services.Base;
using QuavoNo.Services.Http;

namespace QuavoNo.Services.Attendee
{
    /// <summary>
    /// Attendees of an event, the signed-in user's own attendee record and its personal content.
    /// Failed calls give an empty list, null or false.
    /// </summary>
    public class EventAttendeeService : BaseService, IEventAttendeeService
    {
        public EventAttendeeService(IHttpService httpService) : base(httpService) { }

        public async Task<List<EventAttendee>> GetEventAttendeesAsync(string eventId)
        {
            // The id is interpolated into the query string unescaped, so it must already be
            // URL-safe.
            var response = await HttpService.GetAsync($"{Helper.ApiBaseUrl}Events/GetEventAttendees?eventId={eventId}");

            return response.Success ? EventAttendee.FromJson(response.Response) : new List<EventAttendee>();
        }

        public async Task<EventAttendee> GetEventAttendee(string eventId)
        {
            var response = await HttpService.GetAsync($"{Helper.ApiBaseUrl}User/GetEventAttendee?eventId={eventId}");

            // Uses the User route, not the Events route, and parses a single object with
            // FromSingleJson instead of a list.
            return response.Success ? EventAttendee.FromSingleJson(response.Response) : null;
        }

        public async Task<bool> AttendeeeOptInAsync(string eventId)
        {
            // Sends no body and no form data. The event id travels in the parameters dictionary,
            // the fourth argument of PostAsync. The result reflects only the HTTP outcome, and the
            // response body is ignored.
            var response = await HttpService.PostAsync<string>($"{Helper.ApiBaseUrl}User/AttendeeOptIn", null, null, new Dictionary<string, string> { { "eventId", eventId } });

            return response.Success;
        }

        // The personal content comes from the meeting API, which wants the subscription key.
        public async Task<EventAttendeeCustomizationResponse> GetEventAttendeeCustomizationsAsync(string eventAttendeeId)
        {
            // Null is passed for query parameters, so the only addition to the request is the
            // custom header carrying Helper.SubscriptionKey.
            var response = await HttpService.GetAsync($"{Helper.MeetingApiBaseUrl}EventAttendee/Customizations?eventAttendeeId={eventAttendeeId}", null, new Dictionary<string, string> { { "Ocp-Apim-Subscription-Key", Helper.SubscriptionKey } });

            return response.Success ? EventAttendeeCustomizationResponse.FromJson(response.Response) : null;
        }

        public async Task<EventAttendeeScheduleCustomization> GetEventAttendeeScheduleCustomizationsAsync(string eventAttendeeId)
        {
            // Same base URL and header as the customizations call, but a different route and
            // result model.
            var response = await HttpService.GetAsync($"{Helper.MeetingApiBaseUrl}EventAttendee/ScheduleCustomizations?eventAttendeeId={eventAttendeeId}", null, new Dictionary<string, string> { { "Ocp-Apim-Subscription-Key", Helper.SubscriptionKey } });

            return response.Success ? EventAttendeeScheduleCustomization.FromJson(response.Response) : null;
        }
    }
}
