/*
 * Wraps Newtonsoft.Json serialization for callers that supply their own settings, turning any
 * thrown exception into a fallback value instead of letting it propagate.
 */
using System;
using Newtonsoft.Json;

namespace QuavoNo.Services.Json
{
    /// <summary>
    /// Manage json serialize and deserialize as all the services need it
    /// </summary>
    public class JsonService : IJsonService
    {
        public T Deserialize<T>(string json, JsonSerializerSettings serializerSettings)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json, serializerSettings);
            }
            catch (Exception)
            {
                // Malformed or mismatched JSON yields default(T), which is null for reference
                // types.
                return default;
            }
        }
        public string Serialize<T>(T content, JsonSerializerSettings serializerSettings)
        {
            try
            {
                return JsonConvert.SerializeObject(content, Formatting.None, serializerSettings);
            }
            catch (Exception)
            {
                // A failed serialization returns an empty string rather than null.
                return string.Empty;
            }
        }
    }
}
