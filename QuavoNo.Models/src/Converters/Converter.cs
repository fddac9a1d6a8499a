/*
 * Centralizes Json.NET reading and writing for the models. Each call falls back to the shared
 * Settings when none is passed, and any exception, whatever its type, is rethrown as a
 * JsonException that carries only the original message.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace QuavoNo.Models.Converters
{
   internal static class Converter
    {
        public static T DeserializeObject<T>(string json, JsonSerializerSettings serializerSettings = null)
        {
            try
            {
                if (serializerSettings == null)
                {
                    serializerSettings = Settings;
                }

                return JsonConvert.DeserializeObject<T>(json, serializerSettings);
            }
            catch (Exception ex)
            {
                throw new JsonException(ex.Message);
            }
        }

        public static string SerializeObject<T>(T objectToSerialize, JsonSerializerSettings serializerSettings = null)
        {
            try
            {
                if (serializerSettings == null)
                {
                    serializerSettings = Settings;
                }

                return JsonConvert.SerializeObject(objectToSerialize, serializerSettings);
            }
            catch (Exception ex)
            {
                throw new JsonException(ex.Message);
            }
        }

        /// <summary>
        /// Settings turns off Json.NET's metadata handling and its automatic date parsing, so
        /// date-like text stays a string unless the target member is a DateTime. In that case
        /// IsoDateTimeConverter reads it and treats a timestamp with no zone as UTC.
        /// </summary>
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            MetadataPropertyHandling = MetadataPropertyHandling.Ignore,
            DateParseHandling = DateParseHandling.None,
            Converters =
            {
                new IsoDateTimeConverter { DateTimeStyles = System.Globalization.DateTimeStyles.AssumeUniversal }
            },
        };
    }
}
