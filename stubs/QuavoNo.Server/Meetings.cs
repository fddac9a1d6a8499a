// Stands in for the meetings API (MeetingApiBaseUrl): meetings with their members' requests and statuses, in the
// {succeeded, data, errors} envelope, plus the attendee customization calls that use the same envelope.
using System.Text.Json.Nodes;
using static QuavoNo.Server.Store;

namespace QuavoNo.Server
{
    public static partial class Routes
    {
        static readonly string[] RequestStatuses = ["Pending", "Declined", "Accepted", "Tentative"];

        static IResult Env(JsonNode data, int status = 200, params string[] errors) =>
            J(new JsonObject { ["succeeded"] = errors.Length == 0, ["data"] = data, ["errors"] = Arr(errors.Select(e => (JsonNode)e)), ["count"] = (data as JsonArray)?.Count ?? (data is JsonObject ? 1 : 0) }, status);

        /// <summary>The members whose attendee record belongs to the signed-in user.</summary>
        static bool IsMember(Store db, HttpContext c, JsonNode m, bool admin) =>
            (m["members"] as JsonArray ?? []).Any(x => (!admin || B(x, "admin")) && S(db.Find("Attendees", "EventAttendeeId", S(x, "userId")), "UserId") == Uid(c));

        static string CheckMeeting(Store db, JsonObject b)
        {
            if (db.Find("Events", "EventId", S(b, "eventId")) == null) return "Event not found";
            if (string.IsNullOrWhiteSpace(S(b, "title"))) return "Title is required";
            if (!(Date(b, "endTime") > Date(b, "startTime"))) return "The meeting must end after it starts";
            return (b["members"] as JsonArray)?.Count > 0 ? null : "A meeting needs members";
        }

        static void SetMembers(Store db, JsonObject meeting, JsonObject b)
        {
            var old = meeting["members"] as JsonArray ?? [];
            meeting["members"] = Arr((b["members"] as JsonArray ?? []).OfType<JsonObject>().Select(x =>
            {
                var m = Copy(x, "meeting");
                m["userMeetingId"] = S(old.FirstOrDefault(o => S(o, "userId") == S(x, "userId")), "userMeetingId") ?? db.NewId("um");
                m["meetingId"] = S(meeting, "meetingId");
                return m;
            }));
        }

        static void MapMeeting(WebApplication app, Store db)
        {
            app.MapPost("/meeting/Meeting/Create", async (HttpContext c) =>
            {
                var b = await Body(c);
                lock (db.Gate)
                {
                    if (CheckMeeting(db, b) is { } error) return Env(false, 400, error);
                    var id = db.NewId("m");
                    var m = new JsonObject(Ci) { ["_id"] = id, ["meetingId"] = id, ["isDeleted"] = 0, ["CreatedDateTime"] = Now(), ["UpdatedDateTime"] = Now() };
                    Merge(m, b, "meetingId", "members", "_id");
                    SetMembers(db, m, b);
                    db.Add("Meetings", m);
                    return Env(true);
                }
            });

            app.MapPut("/meeting/Meeting/Update", async (HttpContext c) =>
            {
                var b = await Body(c);
                lock (db.Gate)
                {
                    if (db.Find("Meetings", "meetingId", S(b, "meetingId")) is not { } m || I(m, "isDeleted") == 1) return Env(false, 404, "Meeting not found");
                    if (!IsMember(db, c, m, true)) return Env(false, 403, "Only the organiser can change this meeting");
                    if (CheckMeeting(db, b) is { } error) return Env(false, 400, error);
                    Merge(m, b, "meetingId", "members", "_id", "isDeleted");
                    SetMembers(db, m, b);
                    m["UpdatedDateTime"] = Now();
                    return Env(true);
                }
            });

            app.MapPut("/meeting/Meeting/Cancel", (HttpContext c) =>
            {
                lock (db.Gate)
                {
                    if (db.Find("Meetings", "meetingId", Q(c, "meetingId")) is not { } m || I(m, "isDeleted") == 1) return Env(false, 404, "Meeting not found");
                    if (!IsMember(db, c, m, true)) return Env(false, 403, "Only the organiser can cancel this meeting");
                    m["isDeleted"] = 1;
                    m["UpdatedDateTime"] = Now();
                    return Env(true);
                }
            });

            app.MapGet("/meeting/Meeting/Id", (HttpContext c) =>
            {
                lock (db.Gate) return db.Find("Meetings", "meetingId", Q(c, "meetingId")) is { } m ? Env(Copy(m)) : Env(null, 404, "Meeting not found");
            });

            app.MapGet("/meeting/Meeting", (HttpContext c) =>
            {
                lock (db.Gate)
                    return Env(Arr(db.All("Meetings")
                        .Where(m => Same(S(m, "eventId"), Q(c, "eventId")) && I(m, "isDeleted") == 0 && (m["members"] as JsonArray ?? []).Any(x => S(x, "userId") == Q(c, "attendeeId")))
                        .OrderBy(m => Date(m, "startTime")).Select(m => Copy(m))));
            });

            // A member answers a meeting request: only the member's own user may set it.
            app.MapPost("/meeting/UserMeeting/Status", (HttpContext c) =>
            {
                lock (db.Gate)
                {
                    var status = Array.FindIndex(RequestStatuses, s => Same(s, Q(c, "status")));
                    if (status < 0 && !(int.TryParse(Q(c, "status"), out status) && status is >= 0 and < 4)) return Env(false, 400, "Unknown status");
                    var member = db.All("Meetings").Where(m => I(m, "isDeleted") == 0).SelectMany(m => (m["members"] as JsonArray ?? []).OfType<JsonObject>())
                                   .FirstOrDefault(x => S(x, "userMeetingId") == Q(c, "userMeetingId"));
                    if (member == null) return Env(false, 404, "Meeting request not found");
                    if (S(db.Find("Attendees", "EventAttendeeId", S(member, "userId")), "UserId") != Uid(c)) return Env(false, 403, "This request belongs to another attendee");
                    member["requestStatus"] = status;
                    return Env(true);
                }
            });

            app.MapGet("/meeting/EventAttendee/Customizations", (HttpContext c) =>
            {
                lock (db.Gate)
                {
                    if (db.Find("Attendees", "EventAttendeeId", Q(c, "eventAttendeeId")) is not { } a) return Env(null, 404, "Attendee not found");
                    var d = a["Documents"];
                    return Env(new JsonObject
                    {
                        ["eventAttendeeId"] = S(a, "EventAttendeeId"), ["attendeeId"] = S(a, "UserId"), ["firstName"] = S(a, "FirstName"), ["lastName"] = S(a, "LastName"),
                        ["email"] = S(a, "Email"), ["contactNumber"] = S(a, "MobileNumber"),
                        ["photos"] = d?["photos"]?.DeepClone() ?? new JsonArray(), ["pdfs"] = d?["pdfs"]?.DeepClone() ?? new JsonArray(), ["videos"] = d?["videos"]?.DeepClone() ?? new JsonArray()
                    });
                }
            });

            app.MapGet("/meeting/EventAttendee/ScheduleCustomizations", (HttpContext c) =>
            {
                lock (db.Gate)
                {
                    if (db.Find("Attendees", "EventAttendeeId", Q(c, "eventAttendeeId")) is not { } a) return Env(null, 404, "Attendee not found");
                    var ev = db.Find("Events", "EventId", S(a, "EventId"));
                    var speakers = db.All("Speakers").Where(s => Strings(ev, "SpeakerIds").Contains(S(s, "SpeakerId"))).ToList();
                    return Env(Arr((ev?["Sessions"] as JsonArray ?? []).OfType<JsonObject>().Where(x => Strings(a, "SessionIds").Contains(S(x, "SessionId"))).Select(x => SessionOut(x, speakers))));
                }
            });
        }
    }
}
