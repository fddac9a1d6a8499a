/*
 * Stores OrganizationRating records; GetRating returns one organisation's rating within one event
 * as a BaseRating.
 */
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.OrganizationRating
{
    public interface IOrganizationRatingRepository : IBaseLiteDbRepository<Models.Models.Organization.OrganizationRating>
    {
        Models.Models.BaseRating GetRating(string eventId, string organizationId);
        bool SaveRating(Models.Models.Organization.OrganizationRating organizationRating);
    }
}
