/*
 * A rating aimed at an organization, built on BaseRating.
 */
namespace QuavoNo.Models.Models.Organization
{
    public class OrganizationRating : BaseRating
    {
        public string OrganizationId { get; set; }
    }
}
