/*
 * List item for an event attendee. It copies the contact and profile fields and derives the
 * display name, index letter, picture and a details line.
 */
using System.Linq;
using QuavoNo.Models.Models.Attendee;

namespace QuavoNo.Models
{
    public class AttendeeModel : BaseListModel
    {
        public AttendeeModel(EventAttendee attendee)
        {
            Id = attendee.EventAttendeeId;
            FirstName = attendee.FirstName;
            LastName = attendee.LastName;
            Email = attendee.Email;
            MobileNumber = attendee.MobileNumber;
            JobTitle = attendee.JobTitle;
            CompanyName = attendee.CompanyName;
            Bio = attendee.Bio;
            LinkedInUrl = attendee.LinkedInUrl;
            // Null parts interpolate as empty text and SetName trims the result, so a missing
            // first name with last name "Lee" gives "Lee" with key "L".
            SetName($"{attendee.FirstName} {attendee.LastName}", attendee.ProfileImageUrl);
            // Empty parts are skipped, so job "Engineer" with no company gives "Engineer" rather
            // than "Engineer, ".
            Details = string.Join(", ", new[] { JobTitle, CompanyName }.Where(r => !string.IsNullOrEmpty(r)));
        }

        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string MobileNumber { get; set; }
        public string JobTitle { get; set; }
        public string CompanyName { get; set; }
        public string Bio { get; set; }
        public string LinkedInUrl { get; set; }
        public string Details { get; set; }
        public bool ShowDetails => !string.IsNullOrEmpty(Details);
    }
}
