/*
 * List item for an organization. Contact fields are copied, the name and logo give the index
 * letter and picture, and the JSON texts give photos, videos, PDFs and social links.
 */
using System.Collections.Generic;
using QuavoNo.Models.Models.Organization;

namespace QuavoNo.Models
{
    public class OrganizationModel : BaseListModel
    {
        public OrganizationModel(Organization organization)
        {
            Id = organization.OrganizationId;
            Name = organization.Name;
            Description = organization.Description;
            Email = organization.Email;
            Website = organization.Website;
            MobileNumber = organization.MobileNumber;
            OrderIndex = organization.OrderIndex;
            // With an empty logo IsImage is false, so the item has only its initials to show.
            SetName(organization.Name, organization.Logo);
            SetMedia(organization);
            // Null or empty JSON gives an empty list rather than null.
            SocialMedia = Parse<SocialMediaModel>(organization.SocialMediaJson);
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public string MobileNumber { get; set; }
        public int? OrderIndex { get; set; }
        public List<SocialMediaModel> SocialMedia { get; set; }
    }
}
