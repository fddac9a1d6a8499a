// Stands in for the servers' databases: the seed.json data and everything the app posts, held in memory as JSON objects
// whose property names are the app's model names (QuavoNo.Models / PRILEZO.Api.Client), looked up case-insensitively.
using System.Text.Json.Nodes;

namespace QuavoNo.Server
{
    public class Store
    {
        public static readonly JsonNodeOptions Ci = new() { PropertyNameCaseInsensitive = true };
        public readonly object Gate = new();
        public readonly Dictionary<string, string> Tokens = new();
        public readonly Dictionary<string, byte[]> Images = new();
        public JsonObject Db;
        private int _next = 1000;

        /// <summary>Loads the seed once the server's root URL is known: seeded files are served under it (files/).</summary>
        public void Load(string path, string rootUrl) => Db = JsonNode.Parse(File.ReadAllText(path).Replace("{server}/", rootUrl), Ci).AsObject();

        public JsonArray List(string name) => Db[name] as JsonArray ?? (JsonArray)(Db[name] = new JsonArray(Ci));

        public List<JsonObject> All(string name) => List(name).OfType<JsonObject>().ToList();

        public JsonObject Find(string list, string key, string value) =>
            All(list).FirstOrDefault(o => string.Equals(S(o, key), value, StringComparison.OrdinalIgnoreCase));

        public JsonObject Add(string list, JsonObject item) { List(list).Add(item); return item; }

        public int NextInt() => ++_next;

        public string NewId(string prefix) => prefix + NextInt();

        public JsonObject User(string uid) => uid == null ? null : Find("Users", "_id", uid);

        public JsonObject AttendeeOf(string uid, string eventId) => uid == null ? null :
            All("Attendees").FirstOrDefault(a => S(a, "UserId") == uid && string.Equals(S(a, "EventId"), eventId, StringComparison.OrdinalIgnoreCase));

        public static string S(JsonNode n, string key) => n?[key] is JsonValue v ? v.ToString() : null;

        public static int I(JsonNode n, string key) => int.TryParse(S(n, key), out var i) ? i : 0;

        public static bool B(JsonNode n, string key) => S(n, key) is string s && bool.TryParse(s, out var b) && b;

        public static IEnumerable<string> Strings(JsonNode n, string key) => (n?[key] as JsonArray)?.Select(x => x?.ToString()) ?? [];

        public static JsonObject Copy(JsonObject o, params string[] drop)
        {
            var c = (JsonObject)o.DeepClone();
            foreach (var k in drop) c.Remove(k);
            return c;
        }

        /// <summary>Sets every non-null property of the source on the target, except the listed ones.</summary>
        public static void Merge(JsonObject target, JsonObject source, params string[] skip)
        {
            foreach (var (k, v) in source.ToList())
                if (v != null && !skip.Contains(k, StringComparer.OrdinalIgnoreCase)) target[k] = v.DeepClone();
        }
    }
}
