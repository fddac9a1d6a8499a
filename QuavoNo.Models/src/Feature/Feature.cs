/*
 * A named feature with a nullable Hidden flag, which stays null when 'hidden' is absent.
 */
using Newtonsoft.Json;

namespace QuavoNo.Models.Feature
{
    public class Feature
    {
        [JsonProperty("hidden")]
        public bool? Hidden { get; set; }

        [JsonProperty("featureName")]
        public string FeatureName { get; set; }
    }
}
