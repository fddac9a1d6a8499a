/*
 * Company record in which several members are typed object, so they take whatever JSON value
 * arrives. With Json.NET that is a primitive, or a JObject or JArray for nested data, which
 * callers must check before use.
 */
namespace QuavoNo.Models.Models.Company
{
    public class Company
    {
        public string CompanyId { get; set; }
        public string Name { get; set; }

        public object Description { get; set; }

        public string Email { get; set; }

        public string Website { get; set; }

        public object MobileNumber { get; set; }

        public string TelephoneNumber { get; set; }

        public object Logo { get; set; }

        public object Location { get; set; }

        public object Events { get; set; }

        public object TrackTags { get; set; }

        public object CompanyMembers { get; set; }
    }
}
