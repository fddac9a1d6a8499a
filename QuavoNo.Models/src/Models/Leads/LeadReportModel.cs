/*
 * Copies the five contact fields of a scanned QRCodeModel lead into a row object that holds only
 * those fields.
 */
using QuavoNo.Models.Leads;

namespace QuavoNo.Models.Models.Leads
{
    /// <summary>
    /// One CSV row of the lead report.
    /// </summary>
    public class LeadReportModel
    {
        /// <summary>
        /// Nothing is checked, trimmed or defaulted, so a null field on the lead stays null in the
        /// row.
        /// </summary>
        public LeadReportModel(QRCodeModel lead)
        {
            FirstName = lead.FirstName;
            LastName = lead.LastName;
            Email = lead.Email;
            MobileNumber = lead.MobileNumber;
            CompanyName = lead.CompanyName;
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string MobileNumber { get; set; }
        public string CompanyName { get; set; }
    }
}
