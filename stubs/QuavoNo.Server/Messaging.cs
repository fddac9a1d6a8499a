// Stands in for the messaging API behind PRILEZO.Api.Client's GroupClient/MessageClient (MessagingBaseUrl + "/api/...")
// and its SignalR hub (MessagingBaseUrl + "/messageHub"): a sent message is stored and pushed as "ReceiveMessage" to the group.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.SignalR;
using static QuavoNo.Server.Store;

namespace QuavoNo.Server
{
    /// <summary>ChatService joins and leaves a group's channel through these two hub methods, passing the group id.</summary>
    public class MessageHub : Hub
    {
        /// <summary>
        /// SignalR's Hub already has OnConnectedAsync() and OnDisconnectedAsync(Exception), which
        /// the server calls itself when a connection opens or closes, but these two methods only
        /// take those names; a client must invoke them with a group id, and SignalR never calls
        /// them on its own.
        /// </summary>
        [HubMethodName("OnConnectedAsync")]
        public Task Join(int groupId) => Groups.AddToGroupAsync(Context.ConnectionId, "group-" + groupId);

        [HubMethodName("OnDisconnectedAsync")]
        public Task Leave(int groupId) => Groups.RemoveFromGroupAsync(Context.ConnectionId, "group-" + groupId);
    }

    public static partial class Routes
    {
        static readonly string[] GroupStatuses = ["Active", "Blocked", "Pending"];

        static JsonObject Group(Store db, string groupId) => db.All("Groups").FirstOrDefault(g => S(g, "groupId") == groupId);

        static IEnumerable<JsonObject> Members(JsonObject g) => (g?["userGroups"] as JsonArray ?? []).OfType<JsonObject>();

        static void MapMessaging(WebApplication app, Store db)
        {
            app.MapHub<MessageHub>("/messaging/messageHub");
            var hub = app.Services.GetRequiredService<IHubContext<MessageHub>>();

            app.MapPost("/messaging/api/Group", async (HttpContext c) =>
            {
                var b = await Body(c);
                lock (db.Gate)
                {
                    if (!Members(b).Any()) return Err(400, "A group needs members");
                    var g = Copy(b, "iconPathB64");
                    g["groupId"] = db.NextInt();
                    if (string.IsNullOrEmpty(S(b, "name"))) g["groupType"] = 1; // an unnamed group is a one-to-one chat
                    if (S(b, "iconPathB64") is { Length: > 0 } icon) g["iconPath"] = SaveImage(db, c, icon);
                    g["lastMessageDate"] = null;
                    return J(Copy(db.Add("Groups", g)));
                }
            });

            // The user's groups, each with the user's own state as its status; an unnamed one-to-one chat is named after the other member.
            app.MapGet("/messaging/api/Group/UserGroups", (HttpContext c) =>
            {
                lock (db.Gate)
                    return J(Arr(db.All("Groups").Where(g => Members(g).Any(m => S(m, "userId") == Q(c, "userId"))).Select(g =>
                    {
                        var o = Copy(g);
                        o["status"] = I(Members(g).First(m => S(m, "userId") == Q(c, "userId")), "status");
                        if (I(g, "groupType") == 1 && string.IsNullOrEmpty(S(g, "name")) && Members(g).FirstOrDefault(m => S(m, "userId") != Q(c, "userId")) is { } other)
                        {
                            o["name"] = S(other, "name");
                            o["iconPath"] = S(other, "iconPath");
                        }
                        return o;
                    })));
            });

            app.MapGet("/messaging/api/Group/{groupId:int}", (int groupId) => { lock (db.Gate) return Group(db, groupId.ToString()) is { } g ? J(Copy(g)) : Err(404, "Group not found"); });

            app.MapGet("/messaging/api/Group/GroupUsers", (HttpContext c) =>
            {
                lock (db.Gate) return Group(db, Q(c, "groupId")) is { } g ? J(Arr(Members(g).Select(m => Copy(m)))) : Err(404, "Group not found");
            });

            app.MapMethods("/messaging/api/Group/UserGroupState", ["PUT", "POST"], (HttpContext c) =>
            {
                lock (db.Gate)
                {
                    var status = Array.FindIndex(GroupStatuses, s => Same(s, Q(c, "status")));
                    if (status < 0 && !(int.TryParse(Q(c, "status"), out status) && status is >= 0 and < 3)) return Err(400, "Unknown status");
                    if (Members(Group(db, Q(c, "groupId"))).FirstOrDefault(m => S(m, "userId") == Q(c, "userId")) is not { } member) return Err(404, "Not a member of this group");
                    member["status"] = status;
                    return J(true);
                }
            });

            app.MapDelete("/messaging/api/Group", (HttpContext c) =>
            {
                lock (db.Gate)
                {
                    if (Group(db, Q(c, "groupId")) is not { } g) return Err(404, "Group not found");
                    db.List("Groups").Remove(g);
                    foreach (var m in db.All("Messages").Where(m => S(m, "groupId") == Q(c, "groupId"))) db.List("Messages").Remove(m);
                    return J(true);
                }
            });

            // Messages of the group sent after lastSyncDate (read as UTC when it has no offset).
            app.MapGet("/messaging/api/Message", (HttpContext c) =>
            {
                var since = Date(new JsonObject { ["d"] = Q(c, "lastSyncDate") }, "d") ?? DateTimeOffset.MinValue;
                lock (db.Gate)
                    return J(Arr(db.All("Messages").Where(m => S(m, "groupId") == Q(c, "groupId") && Date(m, "transactionTime") > since).OrderBy(m => Date(m, "transactionTime")).Select(m => Copy(m))));
            });

            app.MapPost("/messaging/api/Message", async (HttpContext c) =>
            {
                var b = await Body(c);
                JsonObject item;
                lock (db.Gate)
                {
                    var g = Group(db, S(b, "groupId"));
                    if (g == null) return Err(404, "Group not found");
                    if (!Members(g).Any(m => S(m, "userId") == S(b, "userId"))) return Err(403, "Not a member of this group");
                    item = Copy(b);
                    item["messageItemId"] = db.NextInt();
                    item["transactionTime"] = S(b, "transactionTime") ?? Now();
                    db.Add("Messages", item);
                    g["lastMessageDate"] = S(item, "transactionTime");
                    item = Copy(item);
                }
                await hub.Clients.Group("group-" + S(item, "groupId")).SendAsync("ReceiveMessage", item);
                return J(item);
            });

            Func<string, Func<HttpContext, Task<IResult>>> notice = kind => async c =>
            {
                var b = await Body(c);
                lock (db.Gate)
                {
                    if (db.All("Messages").FirstOrDefault(m => S(m, "messageItemId") == S(b, "messageItemId")) is not { } m) return Err(404, "Message not found");
                    var list = m[kind] as JsonArray ?? (JsonArray)(m[kind] = new JsonArray());
                    if (!list.Any(u => u?.ToString() == S(b, "userId"))) list.Add(S(b, "userId"));
                    return Results.Ok();
                }
            };
            app.MapPost("/messaging/api/Message/DeliveryNotice", notice("deliveredTo"));
            app.MapPost("/messaging/api/Message/ReadNotice", notice("readBy"));

            app.MapGet("/messaging/api/Message/File", (HttpContext c) =>
            {
                lock (db.Gate) return J(db.All("Messages").Any(m => Q(c, "filename") is { Length: > 0 } f && (S(m, "image") == f || S(m, "jsonAttachment")?.Contains(f) == true)));
            });

            app.MapPost("/messaging/api/PushNotification/Send", (HttpContext c) =>
            {
                lock (db.Gate)
                {
                    if (Group(db, Q(c, "groupId")) is not { } g) return Err(404, "Group not found");
                    db.Add("Pushes", new JsonObject { ["groupId"] = S(g, "groupId"), ["message"] = Q(c, "message"), ["sent"] = Now(), ["to"] = Arr(Members(g).Where(m => I(m, "status") != 1).Select(m => (JsonNode)S(m, "userId"))) });
                    return Results.Ok();
                }
            });
        }
    }
}
