/*
 * Checks how models map from JSON and back, how a session's times move into the event's zone, how
 * hub and sent messages become stored messages, and how GroupClient and MessageClient build their
 * requests. The clients run over an HttpClient whose handler, EchoHandler, answers from each
 * request and records every method and URI it receives, so the tests can compare the exact URLs
 * sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PRILEZO.Api.Client;
using QuavoNo.Models;
using QuavoNo.Models.Models.Events;
using QuavoNo.Models.Models.Schedule;
using QuavoNo.Models.Models.User;
using Xunit;

namespace QuavoNo.Tests
{
    public class ModelsTests
    {
        /// <summary>
        /// This one-event array is shared by two tests. It nests a location, organizations and
        /// speakers with tags, and a session with a track and speakers. The accessType of 1 is read
        /// as AccessType.Password.
        /// </summary>
        private const string EventJson = @"[{""_id"":""e1"",""eventId"":""e1"",""title"":""Expo"",""accessType"":1,""accessPassword"":""pw"",
            ""startDate"":""2026-03-01T08:00:00Z"",""endDate"":""2026-03-02T17:00:00Z"",""timezoneRegion"":""Africa/Johannesburg"",
            ""location"":{""city"":""Cape Town"",""country"":""South Africa"",""latitude"":-33.9,""longitude"":18.4},
            ""organizations"":[{""organizationId"":""o1"",""name"":""Acme"",""tags"":[{""trackTagId"":""t1"",""name"":""Gold""}]}],
            ""speakers"":[{""speakerId"":""s1"",""firstName"":""Ann"",""lastName"":""Lee"",""tags"":[{""trackTagId"":""t2"",""name"":""Keynote""}]}],
            ""sessions"":[{""sessionId"":""x1"",""name"":""Opening"",""startDate"":""2026-03-01T08:00:00+00:00"",""endDate"":""2026-03-01T09:00:00+00:00"",
              ""sessionTrack"":{""sessionTrackId"":""k1"",""colour"":""#f00"",""name"":""Main""},""speakers"":[{""speakerId"":""s1"",""firstName"":""Ann""}]}]}]";

        [Fact]
        public void EventListFromApiRoundTripsWithNestedEntities()
        {
            // The JSON is parsed, serialized with Converter, then parsed again, and the assertions
            // run on the second result. Nested data therefore has to survive both directions.
            var events = Event.FromListJson(EventJson);
            var again = Event.FromListJson(Converter.SerializeObject(events));

            var e = Assert.Single(again);
            Assert.Equal("e1", e.EventId);
            Assert.Equal(QuavoNo.Models.Enums.AccessType.Password, e.AccessType);
            Assert.Equal(-33.9, e.Location.Latitude);
            Assert.Equal("Gold", e.Organizations.Single().Tags.Single().Name);
            Assert.Equal("Keynote", e.Speakers.Single().Tags.Single().Name);
            // ToUniversalTime keeps the check independent of the machine's zone: the "Z" start of
            // 08:00 is compared as 08:00 UTC.
            Assert.Equal(new DateTime(2026, 3, 1, 8, 0, 0), e.StartDate.ToUniversalTime());
        }

        [Fact]
        public void EventsAndAttendeesWithoutAnIdKeyTakeTheirOwnIdentifierAsId()
        {
            // Neither JSON has "_id", so Id falls back to eventId in one case and eventAttendeeId
            // in the other.
            Assert.Equal("e2", Event.FromJson(@"{""eventId"":""e2"",""title"":""Cloud Day""}").Id);
            Assert.Equal("ea1", QuavoNo.Models.Models.Attendee.EventAttendee.FromSingleJson(@"{""eventAttendeeId"":""ea1"",""firstName"":""Anna""}").Id);
        }

        [Fact]
        public void UserProfileReadsCompanyFieldsWithOptions()
        {
            // "_id" maps to Id, and each company property carries a list of labelled values with a
            // selected flag.
            var user = User.FromJson(@"{""_id"":""u1"",""firstName"":""Ann"",""email"":""ann@example.org"",
                ""customCompanyProperties"":[{""companyId"":""c1"",""label"":""Size"",""values"":[{""label"":""Small"",""value"":""s"",""selected"":true}]}]}");

            Assert.Equal("u1", user.Id);
            var field = Assert.Single(user.CustomCompanyProperties);
            Assert.Equal("c1", field.CompanyId);
            Assert.True(field.Values.Single().Selected);
        }

        [Fact]
        public void ScheduleModelShowsTimesInEventZoneAndKeepsSingleTrackFilterable()
        {
            var schedule = Event.FromListJson(EventJson).Single().Sessions.Single();

            // The session starts at 08:00+00:00. Johannesburg is two hours ahead of UTC, so
            // ScheduleModel shows it as 10:00.
            var model = new ScheduleModel(schedule, "Africa/Johannesburg");

            Assert.Equal(new DateTime(2026, 3, 1, 10, 0, 0), model.StartDate);
            Assert.Equal("k1", model.ScheduleTrack.ScheduleTrackId);
            // A session's single track is also placed in Tracks, so filtering by track still finds
            // it.
            Assert.Contains(model.ScheduleTrack, model.Tracks);
            Assert.Equal("Ann", model.Speakers.Single().FirstName);
        }

        [Fact]
        public void HubMessageMapsToStoredMessage()
        {
            // messageItemId is a JSON number here, and ToMessage turns it into the string Id "42".
            var item = JsonConvert.DeserializeObject<MessageItemModel>(@"{""messageItemId"":42,""groupId"":7,""userId"":""a1"",""name"":""Ann"",
                ""message"":""Hi"",""messageType"":1,""transactionTime"":""2026-03-01T08:00:00+02:00"",""latitude"":1.5}");

            var message = item.ToMessage();

            Assert.Equal("42", message.Id);
            Assert.Equal(7, message.GroupId);
            Assert.Equal("Hi", message.Text);
            Assert.Equal(1, message.MessageType);
            Assert.Equal(1.5, message.Latitude);
            // DateTimeOffset equality compares instants: 08:00 at +02:00 equals 06:00 UTC.
            Assert.Equal(new DateTimeOffset(2026, 3, 1, 6, 0, 0, TimeSpan.Zero), message.TransactionTime);
        }

        [Fact]
        public void SentMessageKeepsOneLocalKeyAcrossMappings()
        {
            var request = new MessageRequest { GroupId = 3, UserId = "a1", Message = "Yo", TransactionTime = DateTimeOffset.UtcNow };

            // The local key is derived from the request's data, so mapping the same request twice
            // gives the same Id.
            Assert.Equal(request.ToMessage().Id, request.ToMessage().Id);
            // A request whose TransactionTime is one tick later, among other differences, maps to
            // a different Id.
            Assert.NotEqual(request.ToMessage().Id, new MessageRequest { UserId = "a1", TransactionTime = request.TransactionTime.AddTicks(1) }.ToMessage().Id);
        }

        [Fact]
        public async Task GroupClientSendsRoutesVerbsAndBodies()
        {
            var handler = new EchoHandler();
            // This base URL ends in a slash and the one at 311 does not, yet both produce
            // ".../messaging/api/...".
            var client = new GroupClient("http://localhost:5000/messaging/", new HttpClient(handler));

            var group = await client.PostAsync(new GroupModel { Name = "Team", UserGroups = new List<UserGroupModel> { new UserGroupModel { UserId = "a1", Admin = true } } });
            // The userId "a 1" is escaped to "a%201" in the query, and the status is sent by its
            // name.
            var updated = await client.UpdateUserGroupStateAsync(9, "a 1", Status.Blocked);

            // The id of 11 is the one EchoHandler adds, while the posted user groups come back
            // unchanged.
            Assert.Equal(11, group.GroupId);
            Assert.Equal("a1", group.UserGroups.Single().UserId);
            Assert.True(updated);
            Assert.Equal("PUT http://localhost:5000/messaging/api/Group/UserGroupState?groupId=9&userId=a%201&status=Blocked", handler.Requests.Last());
        }

        [Fact]
        public async Task MessageClientQueriesSinceUtcSyncDateAndRaisesOnServerError()
        {
            var handler = new EchoHandler();
            var client = new MessageClient("http://localhost:5000/messaging", new HttpClient(handler));

            // A sync time of 12:00 at +02:00 is sent as 10:00 UTC, with no offset and with the
            // colons escaped as %3A.
            var items = await client.GetAsync(4, new DateTimeOffset(2026, 3, 1, 12, 0, 0, TimeSpan.FromHours(2)));
            // EchoHandler answers any file route with 404, which the client raises as ApiException
            // with that status.
            var error = await Assert.ThrowsAsync<ApiException>(() => client.GetFileAsync("missing"));

            Assert.Equal("GET http://localhost:5000/messaging/api/Message?groupId=4&lastSyncDate=2026-03-01T10%3A00%3A00", handler.Requests[0]);
            Assert.Equal(4, items.Single().GroupId);
            Assert.Equal(404, error.StatusCode);
        }

        /// <summary>
        /// Answers from the request itself: a posted group comes back with an id, a message query
        /// returns one item of the asked group, a state update succeeds, anything else is 404.
        /// </summary>
        private class EchoHandler : HttpMessageHandler
        {
            /// <summary>
            /// Holds "METHOD absolute-URI" strings in the order sent. The tests read the first and
            /// the last entries.
            /// </summary>
            public List<string> Requests { get; } = new List<string>();

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // AbsoluteUri keeps the escaped query, so the assertions compare the exact
                // encoding.
                Requests.Add(request.Method + " " + request.RequestUri.AbsoluteUri);
                var path = request.RequestUri.AbsolutePath;
                string body = null;
                if (request.Method == HttpMethod.Post && path.EndsWith("/api/Group"))
                {
                    // The posted body is echoed with groupId set, so its other fields round-trip
                    // through the client.
                    var group = JObject.Parse(await request.Content.ReadAsStringAsync());
                    group["groupId"] = 11;
                    body = group.ToString();
                }
                else if (request.Method == HttpMethod.Get && path.EndsWith("/api/Message"))
                {
                    // This takes the value of the first query parameter only. For
                    // "?groupId=4&lastSyncDate=…" it gives "4", so groupId must come first.
                    var groupId = request.RequestUri.Query.Split('&')[0].Split('=')[1];
                    body = "[{\"messageItemId\":1,\"groupId\":" + groupId + "}]";
                }
                else if (request.Method == HttpMethod.Put && path.EndsWith("/api/Group/UserGroupState"))
                {
                    body = "true";
                }
                // Any request no branch matched leaves body null and gets a 404 with a text body.
                return body == null
                    ? new HttpResponseMessage(HttpStatusCode.NotFound) { Content = new StringContent("not found") }
                    : new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(body, Encoding.UTF8, "application/json") };
            }
        }
    }
}
