using Newtonsoft.Json;

namespace QuavoNo.Models
{
    /// <summary>
    /// Public face of Converters.Converter for the app; it also stands in for it inside the
    /// QuavoNo.Models.* namespaces, so both forward to the one implementation.
    /// </summary>
    public static class Converter
    {
        public static JsonSerializerSettings Settings => Converters.Converter.Settings;

        public static T DeserializeObject<T>(string json, JsonSerializerSettings serializerSettings = null) => Converters.Converter.DeserializeObject<T>(json, serializerSettings);

        public static string SerializeObject<T>(T objectToSerialize, JsonSerializerSettings serializerSettings = null) => Converters.Converter.SerializeObject(objectToSerialize, serializerSettings);
    }
}
