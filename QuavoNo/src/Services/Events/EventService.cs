/*
 * Fetches the event list, one event's details and the user's registered events with GET, and
 * registers the user for an event with POST, all through the injected HttpService. Each method
 * builds its URL from Helper.ApiBaseUrl plus a fixed path and parses the response body on success.
 * Non-success responses become an empty list or null, but a timeout still escapes as the
 * TimeoutException that HttpService throws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using QuavoNo.Helpers;
using QuavoNo.Models.Models.Events;
using QuavoNo.Services.Base;
using QuavoNo.Services.Http;

namespace QuavoNo.Services.Events
{
    /// <summary>
    /// Builds API URLs and turns failed responses into an empty list or null instead of throwing.
    /// </summary>
    public class EventService : BaseService, IEventService
    {
        /// <summary>
        /// The HTTP wrapper goes to the base constructor; the methods below reach it through
        /// HttpService.
        /// </summary>
        public EventService(IHttpService httpService) : base(httpService)
        {

        }

        public async Task<List<Event>> GetEventsAsync()
        {
            StringBuilder eventsUrl = new StringBuilder();
            // Paths are appended directly after Helper.ApiBaseUrl with no separator added.
            eventsUrl.Append(Helper.ApiBaseUrl);
            // Without a company id, events are requested without the filter.
            if (string.IsNullOrEmpty(AppSettings.CompanyId))
            {
                eventsUrl.Append("Events/GetEvents");
            }
            else
            {
                // With CompanyId "7" the URL ends "Events/GetEvents?companyId=7".
                eventsUrl.Append("Events/GetEvents" + "?companyId=" + AppSettings.CompanyId);
            }

            // An empty dictionary adds no parameters, so the query built above is sent as is.
            var response = await HttpService.GetAsync(eventsUrl.ToString(), new Dictionary<string, string>());

            // A failure also yields an empty list, so callers cannot tell "no events" from a
            // failed request.
            if (response.Success)
            {
                return Event.FromListJson(response.Response);
            }

            return new List<Event>();
        }

        public async Task<Event> GetEventDetailsAsync(string eventId)
        {
            StringBuilder eventDetailsUrl = new StringBuilder();
            eventDetailsUrl.Append(Helper.ApiBaseUrl);
            // The random value, from 1 to 999999, gives repeated requests for the same event
            // different URLs, e.g. "EventId=12&random=48213".
            eventDetailsUrl.Append(
                $"Events/GetEvent?EventId={eventId}&random={new Random().Next(1, 1000000)}");
            var response = await HttpService.GetAsync(eventDetailsUrl.ToString(), new Dictionary<string, string>());

            if (response.Success)
            {
                return Event.FromJson(response.Response);
            }

            // Null means the request failed or was refused for lack of network; a timeout throws
            // instead.
            return null;
        }

        /// <summary>
        /// Follows the same URL rule as GetEventsAsync, but uses the user's registered-events path.
        /// </summary>
        public async Task<List<Event>> GetRegisteredUserEventsAsync()
        {
            StringBuilder eventsUrl = new StringBuilder();
            eventsUrl.Append(Helper.ApiBaseUrl);
            if (string.IsNullOrEmpty(AppSettings.CompanyId))
            {
                eventsUrl.Append("User/GetRegisteredEvents");
            }
            else
            {
                eventsUrl.Append("User/GetRegisteredEvents" + "?companyId=" + AppSettings.CompanyId);
            }

            var response = await HttpService.GetAsync(eventsUrl.ToString(), new Dictionary<string, string>());

            if (response.Success)
            {
                return Event.FromListJson(response.Response);
            }

            return new List<Event>();
        }

        public async Task<EventRegisterResponse> RegisterUserToEventAsync(string eventId)
        {
            StringBuilder registerEventUrl = new StringBuilder();
            registerEventUrl.Append(Helper.ApiBaseUrl);
            registerEventUrl.Append("User/RegisterEvent");
            // Registers with an empty answer list, for events without questions.
            EventAnswer eventAnswer = new EventAnswer { EventId = eventId, Answers = new List<Answer>() };
            // The EventAnswer is serialized as a JSON body because no form data is passed.
            var response = await HttpService.PostAsync(registerEventUrl.ToString(), eventAnswer);

            if (response.Success)
            {
                return EventRegisterResponse.FromJson(response.Response);
            }

            return null;
        }

        public async Task<EventRegisterResponse> RegisterUserToEventAsync(string eventId, List<Answer> answers)
        {
            StringBuilder registerEventUrl = new StringBuilder();
            registerEventUrl.Append(Helper.ApiBaseUrl);
            registerEventUrl.Append("User/RegisterEvent");
            // The caller's answers list is sent as given, with no check for null or empty.
            EventAnswer eventAnswer = new EventAnswer { EventId = eventId, Answers = answers };
            var response = await HttpService.PostAsync(registerEventUrl.ToString(), eventAnswer);

            // Returns null on failure, so callers must handle a missing registration result.
            if (response != null && response.Success)
            {
                return EventRegisterResponse.FromJson(response.Response);
            }

            return null;
        }
    }
}
