namespace QuavoNo.Models.Leads
{
    /// <summary>
    /// The contact card carried in a profile QR code, stored as a lead once scanned.
    /// </summary>
    public class QRCodeModel : Models.BaseResponse
    {
        public QRCodeModel() { }

        public QRCodeModel(string firstName, string lastName, string email, string mobileNumber, string companyName)
        {
            FirstName = firstName;
            LastName = lastName;
            Email = email;
            MobileNumber = mobileNumber;
            CompanyName = companyName;
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string MobileNumber { get; set; }
        public string CompanyName { get; set; }
    }
}
