/*
 * Builds a list display model for one speaker from a stored Speaker. It copies the profile fields,
 * parses the raw social media JSON into SocialMediaModel items, and wraps each session in a
 * ScheduleModel, passing the timezone string on to it.
 */
using System.Collections.Generic;
using System.Linq;
using QuavoNo.Models.Models.Speakers;

namespace QuavoNo.Models
{
    public class SpeakerModel : BaseListModel
    {
        public SpeakerModel(Speaker speaker, string timezone)
        {
            Id = speaker.SpeakerId;
            FirstName = speaker.FirstName;
            LastName = speaker.LastName;
            JobTitle = speaker.JobTitle;
            Organisation = speaker.Organisation;
            Bio = speaker.Bio;
            Email = speaker.Email;
            Website = speaker.Website;
            MobileNumber = speaker.MobileNumber;
            OrderIndex = speaker.OrderIndex;
            // The display name joins first and last name with a space, so a missing part leaves a
            // stray space: a null LastName with FirstName "Ann" gives "Ann ".
            SetName($"{speaker.FirstName} {speaker.LastName}", speaker.ProfileImageUrl);
            SetMedia(speaker);
            SocialMedia = Parse<SocialMediaModel>(speaker.SocialMediaJson);
            // A null Sessions list is replaced by an empty one, so Sessions is never null after
            // construction.
            Sessions = (speaker.Sessions ?? new List<Models.Schedule.Schedule>()).Select(r => new ScheduleModel(r, timezone)).ToList();
        }

        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string JobTitle { get; set; }
        public string Organisation { get; set; }
        /// <summary>
        /// ShowJobTitle and ShowOrganisation are false for null or empty text, so a view can hide
        /// an empty line.
        /// </summary>
        public bool ShowJobTitle => !string.IsNullOrEmpty(JobTitle);
        public bool ShowOrganisation => !string.IsNullOrEmpty(Organisation);
        public string Bio { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public string MobileNumber { get; set; }
        public int? OrderIndex { get; set; }
        public List<SocialMediaModel> SocialMedia { get; set; }
        public IEnumerable<ScheduleModel> Sessions { get; set; }
    }
}
