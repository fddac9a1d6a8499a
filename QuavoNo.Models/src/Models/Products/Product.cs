/*
 * A product with price, image URLs and linked features; Id maps to _id.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Products
{
    public class Product
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// A double, so values such as 0.1 are not stored exactly.
        /// </summary>
        [JsonProperty("price")]
        public double Price { get; set; }

        [JsonProperty("images")]
        public List<string> Images { get; set; }

        /// <summary>
        /// A list of object, so each element keeps whatever JSON shape arrives.
        /// </summary>
        [JsonProperty("linkedFeatures")]
        public List<object> LinkedFeatures { get; set; }

        [JsonProperty("_id")]
        public string Id { get; set; }
    }

}
