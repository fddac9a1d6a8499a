/*
 * A wrapper for a JSON object whose products key holds the product list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Products
{
    public class ProductResponse
    {
        [JsonProperty("products")]
        public List<Product> Products { get; set; }
    }
}
