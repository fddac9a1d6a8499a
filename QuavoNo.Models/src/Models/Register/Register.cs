/*
 * A sign-up payload of email, password, names and company, serialized with camelCase keys.
 */
using Newtonsoft.Json;

namespace QuavoNo.Models.Models.Register
{
    public class Register
    {
        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("companyName")]
        public string CompanyName { get; set; }

        /// <summary>
        /// Starts with a fixed default value, which is sent unless the caller sets another.
        /// </summary>
        [JsonProperty("tenantId")]
        public string TenantId { get; set; } = "flock";
    }
}
