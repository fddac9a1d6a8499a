/*
 * A photo entry whose URL is read from the JSON key photo and not photoUrl.
 */
using Newtonsoft.Json;

namespace QuavoNo.Models.Models.Photos
{
    public class Photo
    {
        public string Id { get; set; }
        public string Description { get; set; }
        [JsonProperty("photo")]
        public string PhotoUrl { get; set; }
        /// <summary>
        /// A plain flag; nothing here filters photos by it.
        /// </summary>
        public bool Visible { get; set; }
    }
}
