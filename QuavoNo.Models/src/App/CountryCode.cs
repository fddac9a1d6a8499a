/*
 * A country with its dialing and ISO codes, shown in a picker as its name followed by the dialing
 * code.
 */
namespace QuavoNo.Models
{
    public class CountryCode
    {
        public CountryCode(string countryName, string dialingCode, string isoCode)
        {
            CountryName = countryName;
            DialingCode = dialingCode;
            IsoCode = isoCode;
        }

        public string CountryName { get; set; }
        public string DialingCode { get; set; }
        public string IsoCode { get; set; }

        // The country code picker shows each item through Text="{Binding}".
        public override string ToString() => $"{CountryName} ({DialingCode})";
    }
}
