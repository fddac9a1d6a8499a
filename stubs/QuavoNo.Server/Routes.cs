// Stands in for the routes of the app's main API (/api/), auth server (/auth/) and meetings API (/meeting/); messaging is in Messaging.cs.
using System.Globalization;
using System.Text.Json.Nodes;
using static QuavoNo.Server.Store;

namespace QuavoNo.Server
{
    public static partial class Routes
    {
        static readonly string[] Open = ["/api/Events/GetEvents", "/api/Events/GetEvent", "/api/Company/GetCompanyCustomAccountProperties", "/api/Images/",
            "/auth/oauth/token", "/auth/api/Account/ForgotPassword", "/auth/api/Account/CreateAttendee", "/auth/auth/register"];
        static readonly string[] RawStrings = ["FAQs", "AddionalPages", "Photos", "Videos", "PdFs", "Fields", "AppCustomizations"];
        static readonly int[] Registered = [1, 2, 3, 6]; // AttendeeStatus Invited, Confirmed, CheckedIn, WaitingPayment
        const string Pw = "Password", Img = "ProfileImageBase64";

        public static void Map(WebApplication app)
        {
            var db = app.Services.GetRequiredService<Store>();
            app.Use(async (c, next) =>
            {
                var p = c.Request.Path.Value ?? "";
                var h = c.Request.Headers.Authorization.ToString();
                lock (db.Gate) c.Items["uid"] = h.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) && db.Tokens.TryGetValue(h[7..].Trim(), out var u) && db.User(u) != null ? u : null;
                var guarded = (p.StartsWith("/api/", StringComparison.OrdinalIgnoreCase) || p.StartsWith("/auth/", StringComparison.OrdinalIgnoreCase) || p.StartsWith("/meeting/", StringComparison.OrdinalIgnoreCase))
                              && !Open.Any(o => p.StartsWith(o, StringComparison.OrdinalIgnoreCase) && (o.EndsWith('/') || p.Length == o.Length));
                // Any non-empty Ocp-Apim-Subscription-Key lets a /meeting/ call through in this
                // stub, whereas Azure API Management, whose subscription-key header this is,
                // answers 401 to a key that matches none of its subscriptions.
                if ((guarded && c.Items["uid"] == null) || (p.StartsWith("/meeting/", StringComparison.OrdinalIgnoreCase) && string.IsNullOrEmpty(c.Request.Headers["Ocp-Apim-Subscription-Key"])))
                {
                    c.Response.StatusCode = 401;
                    return;
                }
                await next();
            });
            MapApi(app, db);
            MapAuth(app, db);
            MapMeeting(app, db);
            MapMessaging(app, db);
        }

        // ---- helpers
        static IResult J(JsonNode n, int status = 200) => Results.Text(n?.ToJsonString() ?? "null", "application/json", null, status);
        static IResult Err(int status, string message) => J(new JsonObject { ["Message"] = message }, status);
        static JsonArray Arr(IEnumerable<JsonNode> items) => new(items.ToArray());
        static string Q(HttpContext c, string key) => c.Request.Query[key].FirstOrDefault();
        static string Uid(HttpContext c) => c.Items["uid"] as string;
        static string Root(HttpContext c) => $"{c.Request.Scheme}://{c.Request.Host}/";
        static string Now() => DateTimeOffset.UtcNow.ToString("o");
        static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        static DateTimeOffset? Date(JsonNode n, string key) =>
            DateTimeOffset.TryParse(S(n, key), CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var d) ? d : null;

        static async Task<JsonObject> Body(HttpContext c)
        {
            var text = await new StreamReader(c.Request.Body).ReadToEndAsync();
            return string.IsNullOrWhiteSpace(text) ? new JsonObject(Ci) : JsonNode.Parse(text, Ci) as JsonObject ?? new JsonObject(Ci);
        }

        /// <summary>Keeps a posted base64 image and gives the URL it is served from.</summary>
        static string SaveImage(Store db, HttpContext c, string base64)
        {
            var id = db.NewId("img");
            db.Images[id] = Convert.FromBase64String(base64);
            return Root(c) + "api/Images/" + id;
        }

        static JsonObject EventOut(Store db, JsonObject e, string uid)
        {
            var o = Copy(e, "SpeakerIds", "OrganizationIds");
            foreach (var k in RawStrings)
                if (o[k] is JsonArray or JsonObject) o[k] = o[k].ToJsonString();
            var sessions = (e["Sessions"] as JsonArray)?.OfType<JsonObject>().ToList() ?? [];
            var speakers = db.All("Speakers").Where(s => Strings(e, "SpeakerIds").Contains(S(s, "SpeakerId"))).Select(s =>
            {
                var c = Copy(s);
                c["Sessions"] = Arr(sessions.Where(x => Strings(x, "SpeakerIds").Contains(S(s, "SpeakerId"))).Select(x => Copy(x, "SpeakerIds")));
                return c;
            }).ToList();
            o["Sessions"] = Arr(sessions.Select(x => SessionOut(x, speakers)));
            o["Speakers"] = Arr(speakers.Select(s => Copy(s)));
            o["Organizations"] = Arr(db.All("Organizations").Where(x => Strings(e, "OrganizationIds").Contains(S(x, "OrganizationId"))).Select(x => Copy(x)));
            o["EventAttendeeId"] = S(db.AttendeeOf(uid, S(e, "EventId")), "EventAttendeeId");
            return o;
        }

        static JsonObject SessionOut(JsonObject x, List<JsonObject> speakers)
        {
            var c = Copy(x, "SpeakerIds");
            c["Speakers"] = Arr(speakers.Where(s => Strings(x, "SpeakerIds").Contains(S(s, "SpeakerId"))).Select(s => Copy(s)));
            return c;
        }

        static JsonObject AttendeeOut(JsonObject a) => Copy(a, "UserId", "Answers", "OptIn", "Documents", "SessionIds");

        static IEnumerable<JsonObject> CompanyEvents(Store db, string companyId) =>
            db.All("Events").Where(e => B(e, "IsPublished") && (string.IsNullOrEmpty(companyId) || Same(S(e["Company"], "CompanyId"), companyId)));

        static JsonObject NewUser(Store db, HttpContext c, JsonObject b)
        {
            var u = new JsonObject(Ci) { ["_id"] = db.NewId("u"), ["CreatedDateTime"] = Now(), ["CustomCompanyProperties"] = new JsonArray() };
            Merge(u, b, "_id", Img, "tenantId", "CreatedDateTime", "UpdatedDateTime");
            if (S(b, Img) is { Length: > 0 } img) u["ProfileImageUrl"] = SaveImage(db, c, img);
            return db.Add("Users", u);
        }

        // ---- A. main API
        static void MapApi(WebApplication app, Store db)
        {
            app.MapGet("/api/Events/GetEvents", (HttpContext c) => { lock (db.Gate) return J(Arr(CompanyEvents(db, Q(c, "companyId")).Select(e => EventOut(db, e, Uid(c))))); });

            app.MapGet("/api/Events/GetEvent", (HttpContext c) =>
            {
                lock (db.Gate)
                    return db.Find("Events", "EventId", Q(c, "EventId")) is { } e ? J(EventOut(db, e, Uid(c))) : Err(404, "Event not found");
            });

            app.MapGet("/api/User/GetRegisteredEvents", (HttpContext c) =>
            {
                lock (db.Gate)
                    return J(Arr(CompanyEvents(db, Q(c, "companyId"))
                        .Where(e => db.AttendeeOf(Uid(c), S(e, "EventId")) is { } a && Registered.Contains(I(a, "Status")))
                        .Select(e => EventOut(db, e, Uid(c)))));
            });

            // Status from the event's rules: a private event's request waits for the organiser (Pending), others are Confirmed;
            // an existing record (e.g. an invitation) keeps its status; a closed event or a missing required answer is refused.
            app.MapPost("/api/User/RegisterEvent", async (HttpContext c) =>
            {
                var b = await Body(c);
                lock (db.Gate)
                {
                    var ev = db.Find("Events", "EventId", S(b, "EventId"));
                    if (ev == null) return Err(404, "Event not found");
                    var uid = Uid(c);
                    var a = db.AttendeeOf(uid, S(ev, "EventId"));
                    if (a == null)
                    {
                        if (Date(ev, "CloseDate") < DateTimeOffset.UtcNow) return Err(400, "Registration for this event is closed");
                        var answers = b["Answers"] as JsonArray ?? new JsonArray();
                        var missing = (ev["Fields"] as JsonArray ?? []).Where(f => B(f, "Required") && !answers.Any(x => Same(S(x, "Key"), S(f, "Name")) && !string.IsNullOrEmpty(S(x, "Value")))).Select(f => S(f, "Label")).ToList();
                        if (missing.Any()) return Err(400, "Please answer: " + string.Join(", ", missing));
                        var u = db.User(uid);
                        a = new JsonObject(Ci) { ["EventAttendeeId"] = db.NewId("ea"), ["EventId"] = S(ev, "EventId"), ["UserId"] = uid, ["Status"] = I(ev, "AccessType") == 2 ? 0 : 2, ["OptIn"] = false, ["CreatedDateTime"] = Now() };
                        foreach (var k in new[] { "FirstName", "LastName", "Email", "MobileNumber", "CompanyName", "JobTitle", "Bio" }) a[k] = S(u, k);
                        a["ProfileImageURL"] = S(u, "ProfileImageUrl");
                        a["Answers"] = answers.DeepClone();
                        db.Add("Attendees", a);
                    }
                    return J(new JsonObject { ["AttendeeStatus"] = I(a, "Status"), ["EventAttendeeId"] = S(a, "EventAttendeeId") });
                }
            });

            // Sent notifications (schedule date passed) for everyone at the event, plus those addressed to the given attendee.
            app.MapGet("/api/Events/GetPushNotifications", (HttpContext c) =>
            {
                lock (db.Gate)
                    return J(Arr(db.All("Notifications")
                        .Where(n => Same(S(n, "EventId"), Q(c, "eventId")) && Date(n, "ScheduleDate") <= DateTimeOffset.UtcNow && (S(n, "EventAttendeeId") == null || S(n, "EventAttendeeId") == Q(c, "attendeeId")))
                        .OrderByDescending(n => Date(n, "ScheduleDate")).Select(n => Copy(n, "EventId", "EventAttendeeId"))));
            });

            app.MapGet("/api/Company/GetCompanyCustomAccountProperties", (HttpContext c) =>
            {
                lock (db.Gate) return J(Arr(db.All("CompanyProperties").Where(f => Same(S(f, "CompanyId"), Q(c, "companyId"))).Select(f => Copy(f))));
            });

            app.MapPost("/api/User/UpdateAccount", async (HttpContext c) =>
            {
                var b = await Body(c);
                lock (db.Gate)
                {
                    var u = db.User(Uid(c));
                    if (S(b, "Email") is { } email && db.Find("Users", "Email", email) is { } other && other != u) return Err(409, "This email is already in use");
                    Merge(u, b, "_id", Pw, Img, "CreatedDateTime", "UpdatedDateTime");
                    if (S(b, Img) is { Length: > 0 } img) u["ProfileImageUrl"] = SaveImage(db, c, img);
                    u["UpdatedDateTime"] = Now();
                    foreach (var a in db.All("Attendees").Where(a => S(a, "UserId") == S(u, "_id")))
                    {
                        foreach (var k in new[] { "FirstName", "LastName", "Email", "MobileNumber", "CompanyName", "JobTitle", "Bio" }) a[k] = S(u, k);
                        a["ProfileImageURL"] = S(u, "ProfileImageUrl");
                    }
                    return J(Copy(u, Pw));
                }
            });

            // One rating per user and page: a new one replaces the old.
            app.MapPost("/api/User/PostPageRating", async (HttpContext c) =>
            {
                var b = await Body(c);
                lock (db.Gate)
                {
                    if (I(b, "Rating") is < 1 or > 5) return Err(400, "Rating must be 1 to 5");
                    var uid = Uid(c);
                    db.List("Ratings").Remove(db.All("Ratings").FirstOrDefault(r => S(r, "UserId") == uid && S(r, "EventId") == S(b, "EventId") && I(r, "Page") == I(b, "Page") && S(r, "PageId") == S(b, "PageId")));
                    b["Id"] = db.NewId("r");
                    b["UserId"] = uid;
                    return J(Copy(db.Add("Ratings", b)));
                }
            });

            app.MapPost("/api/Social/SocialPost", async (HttpContext c) =>
            {
                var b = await Body(c);
                lock (db.Gate)
                {
                    if (db.Find("Events", "EventId", S(b, "EventId")) == null) return Err(404, "Event not found");
                    if (string.IsNullOrWhiteSpace(S(b, "Text")) && string.IsNullOrEmpty(S(b, "ImageBase64"))) return Err(400, "Empty post");
                    var u = db.User(Uid(c));
                    var image = S(b, "ImageBase64") is { Length: > 0 } img ? SaveImage(db, c, img) : S(b, "ImagePath");
                    var post = new JsonObject(Ci)
                    {
                        ["Id"] = db.NewId("p"), ["EventId"] = S(b, "EventId"), ["PlatformIcon"] = "app", ["Text"] = S(b, "Text"), ["Likes"] = "0", ["Comments"] = "0",
                        ["ImagePath"] = image, ["ThumbnailImagePath"] = image, ["ImageHeight"] = S(b, "ImageHeight"), ["ImageWidth"] = S(b, "ImageWidth"),
                        ["ThumbnailImageHeight"] = S(b, "ImageHeight"), ["ThumbnailImageWidth"] = S(b, "ImageWidth"),
                        ["UserImagePath"] = S(u, "ProfileImageUrl"), ["Username"] = S(u, "Email"), ["UserFullName"] = $"{S(u, "FirstName")} {S(u, "LastName")}".Trim(),
                        ["Latitude"] = S(b, "Latitude"), ["Longitude"] = S(b, "Longitude"), ["CreateDate"] = S(b, "CreateDate") ?? Now(), ["Timestamp"] = Now()
                    };
                    return J(Copy(db.Add("Posts", post)));
                }
            });

            app.MapGet("/api/Social/GetPosts", (HttpContext c) =>
            {
                lock (db.Gate) return J(Arr(db.All("Posts").Where(p => Same(S(p, "EventId"), Q(c, "EventId"))).OrderByDescending(p => Date(p, "CreateDate")).Select(p => Copy(p))));
            });

            app.MapGet("/api/Images/{id}", (string id) =>
            {
                var file = Path.Combine(AppContext.BaseDirectory, "files", Path.GetFileName(id));
                lock (db.Gate)
                    return db.Images.TryGetValue(id, out var bytes) ? Results.Bytes(bytes, "image/jpeg")
                        : File.Exists(file) ? Results.File(file, new Microsoft.AspNetCore.StaticFiles.FileExtensionContentTypeProvider().TryGetContentType(file, out var type) ? type : "application/octet-stream")
                        : Results.NotFound();
            });

            // Attendee calls of the app's EventAttendeeService and AnalyticService.
            app.MapGet("/api/Events/GetEventAttendees", (HttpContext c) =>
            {
                lock (db.Gate)
                    return J(Arr(db.All("Attendees").Where(a => Same(S(a, "EventId"), Q(c, "eventId")) && B(a, "OptIn") && Registered.Contains(I(a, "Status"))).Select(AttendeeOut)));
            });

            app.MapGet("/api/User/GetEventAttendee", (HttpContext c) =>
            {
                lock (db.Gate) return db.AttendeeOf(Uid(c), Q(c, "eventId")) is { } a ? J(AttendeeOut(a)) : Err(404, "Not registered to this event");
            });

            app.MapPost("/api/User/AttendeeOptIn", (HttpContext c) =>
            {
                lock (db.Gate)
                {
                    if (db.AttendeeOf(Uid(c), Q(c, "eventId")) is not { } a) return Err(404, "Not registered to this event");
                    a["OptIn"] = true;
                    return J(true);
                }
            });

            app.MapPost("/api/User/PostAnalytic", async (HttpContext c) =>
            {
                var b = await Body(c);
                lock (db.Gate)
                {
                    b["UserId"] = Uid(c);
                    db.Add("Analytics", b);
                    return J(true);
                }
            });
        }

        // ---- B. auth server
        static void MapAuth(WebApplication app, Store db)
        {
            app.MapPost("/auth/oauth/token", async (HttpContext c) =>
            {
                var f = c.Request.HasFormContentType ? await c.Request.ReadFormAsync() : null;
                lock (db.Gate)
                {
                    if (f == null || f["grant_type"] != "password") return J(new JsonObject { ["error"] = "unsupported_grant_type" }, 400);
                    var u = db.Find("Users", "Email", f["username"].ToString().Trim());
                    if (u == null || S(u, Pw) != f["password"].ToString())
                        return J(new JsonObject { ["error"] = "invalid_grant", ["error_description"] = "The user name or password is incorrect." }, 400);
                    var token = Convert.ToHexString(Guid.NewGuid().ToByteArray()) + Convert.ToHexString(Guid.NewGuid().ToByteArray());
                    // A token stored here stays valid until its account is deleted or the server
                    // stops, even though the response below gives expires_in and .expires a day
                    // ahead; a standard OAuth 2.0 server stops accepting a token once that
                    // lifetime has passed.
                    db.Tokens[token] = S(u, "_id");
                    var now = DateTimeOffset.UtcNow;
                    return J(new JsonObject
                    {
                        ["access_token"] = token, ["token_type"] = "bearer", ["expires_in"] = 86399, ["as:client_id"] = f["client_id"].ToString(),
                        ["userName"] = S(u, "Email"), [".issued"] = now.ToString("r"), [".expires"] = now.AddDays(1).ToString("r")
                    });
                }
            });

            app.MapGet("/auth/api/Account/ForgotPassword", (HttpContext c) =>
            {
                lock (db.Gate)
                {
                    if (db.Find("Users", "Email", Q(c, "email")) is not { } u) return Err(404, "No account uses this email");
                    u["PasswordResetRequested"] = Now();
                    return J(true);
                }
            });

            Func<HttpContext, Task<IResult>> signUp = async c =>
            {
                var b = await Body(c);
                lock (db.Gate)
                {
                    if (string.IsNullOrWhiteSpace(S(b, "Email")) || string.IsNullOrEmpty(S(b, Pw))) return Err(400, "Email and password are required");
                    if (db.Find("Users", "Email", S(b, "Email").Trim()) != null) return Err(409, "An account already uses this email");
                    b["Email"] = S(b, "Email").Trim();
                    return J(Copy(NewUser(db, c, b), Pw));
                }
            };
            app.MapPost("/auth/api/Account/CreateAttendee", signUp);
            app.MapPost("/auth/auth/register", signUp);

            app.MapGet("/auth/api/Account/UserInformation", (HttpContext c) => { lock (db.Gate) return J(Copy(db.User(Uid(c)), Pw)); });

            app.MapDelete("/auth/api/Account/DeleteAccount", (HttpContext c) =>
            {
                lock (db.Gate)
                {
                    var uid = Uid(c);
                    db.List("Users").Remove(db.User(uid));
                    foreach (var a in db.All("Attendees").Where(a => S(a, "UserId") == uid)) db.List("Attendees").Remove(a);
                    foreach (var t in db.Tokens.Where(t => t.Value == uid).ToList()) db.Tokens.Remove(t.Key);
                    return J(true);
                }
            });
        }
    }
}
