/*
 * App branding for one event, on top of BaseResponse: colors under snake_case keys, section titles
 * and ad banners.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace QuavoNo.Models.Models.Customizations
{
    public class AppCustomization : BaseResponse
    {
        /// <summary>
        /// This member has no attribute, so it binds by its own name rather than by a snake_case
        /// key.
        /// </summary>
        public string EventId { get; set; }
        
        [JsonProperty("primary_color")]
        public string PrimaryColor { get; set; }
        
        [JsonProperty("secondary_color")]
        public string SecondaryColor { get; set; }
        
        [JsonProperty("push_notification_color")]
        public string PushNotificationColor { get; set; }
        
        [JsonProperty("header_font_color")]
        public string HeaderFontColor { get; set; }
        
        [JsonProperty("primary_font_color")]
        public string PrimaryFontColor { get; set; }
        
        [JsonProperty("secondary_font_color")]
        public string SecondaryFontColor { get; set; }
        
        [JsonProperty("section_titles")]
        public List<SectionTitle> SectionTitles { get; set; }
        
        /// <summary>
        /// The banner type is written in full because it lives in QuavoNo.Models.Customizations,
        /// outside this file's namespace.
        /// </summary>
        [JsonProperty("ad_banners")]
        public List<QuavoNo.Models.Customizations.AddBanner> AdBanners { get; set; }
    }
}
