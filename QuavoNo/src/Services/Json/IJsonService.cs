using Newtonsoft.Json;

namespace QuavoNo.Services.Json
{
    /// <summary>
    /// Wraps Newtonsoft.Json; every call passes explicit serializer settings.
    /// </summary>
    public interface IJsonService
    {
        /// <summary>
        /// Deserializes a json string into an object of type T.
        /// </summary>
        /// <typeparam name="T">The type of object to deserialize to.</typeparam>
        /// <param name="json">The json string.</param>
        /// <returns>An object of type T with the deserialization data.</returns>
        T Deserialize<T>(string json, JsonSerializerSettings serializerSettings);

        /// <summary>
        /// Serializes an object.
        /// </summary>
        /// <returns>The serialized object as string.</returns>
        /// <param name="content">The object to be serialized.</param>
        string Serialize<T>(T content, JsonSerializerSettings serializerSettings);
    }
}
