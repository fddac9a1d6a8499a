/*
 * Wraps one page of a list response as its items, page number and total, and reads it from JSON
 * through the shared Converter settings.
 */
using QuavoNo.Models.Converters;
using Newtonsoft.Json;
using System.Collections.Generic;
using static QuavoNo.Models.Converters.Converter;

namespace QuavoNo.Models.Base
{
    public class PagedResult<T> where T : class
    {
        [JsonProperty("data")]
        public List<T> Data { get; set; }

        [JsonProperty("page")]
        public int Page { get; set; }

        [JsonProperty("total")]
        public int Total { get; set; }

        public static PagedResult<T> FromJson(string json) => DeserializeObject<PagedResult<T>>(json, Settings);
    }
}
