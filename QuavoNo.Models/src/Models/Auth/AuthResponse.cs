/*
 * Holds a login token response read through Converter, mapping keys such as 'access_token',
 * 'as:client_id' and '.issued' onto properties.
 */
using QuavoNo.Models.Converters;
using Newtonsoft.Json;
using static QuavoNo.Models.Converters.Converter;

namespace QuavoNo.Models.Models.Auth
{
    public class AuthResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        /// <summary>
        /// This member has no attribute, so it binds to a key named RefreshToken rather than
        /// 'refresh_token'; UserName binds by its own name in the same way.
        /// </summary>
        public string RefreshToken { get; set; }

        [JsonProperty("as:client_id")]
        public string ClientId { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// Issued and Expires stay as raw text, because Settings turns off date parsing.
        /// </summary>
        [JsonProperty(".issued")]
        public string Issued { get; set; }

        [JsonProperty(".expires")]
        public string Expires { get; set; }

        public static AuthResponse FromJson(string json) => DeserializeObject<AuthResponse>(json, Settings);
    }
}
