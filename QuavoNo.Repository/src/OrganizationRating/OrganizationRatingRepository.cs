/*
 * Stores one rating per event and organization pair. GetRating returns the stored record as a
 * BaseRating, or a new BaseRating with Rating 0 when none matches, so an unrated pair reads the
 * same as a stored rating of 0. SaveRating inserts with a fresh Guid Id or overwrites the matched
 * record while keeping its Id and key fields.
 */
using System;
using System.Collections.Generic;
using QuavoNo.Models.Models;
using QuavoNo.Models.Models.Organization;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.OrganizationRating
{
    public class OrganizationRatingRepository : BaseLiteDbRepository<Models.Models.Organization.OrganizationRating>,
        IOrganizationRatingRepository
    {
        public Models.Models.BaseRating GetRating(string eventId, string organizationId)
        {
            var ratings = FindOne(r => r.EventId == eventId && r.OrganizationId == organizationId);

            if(ratings != null)
            {
                return ratings;
            }
            else
            {
                return new Models.Models.BaseRating() { Rating = 0 };
            }
        }

        public bool SaveRating(Models.Models.Organization.OrganizationRating organizationRating)
        {
            var ratings = FindOne(r => r.EventId == organizationRating.EventId && r.OrganizationId == organizationRating.OrganizationId);

            if(ratings == null)
            {
                organizationRating.Id = Guid.NewGuid().ToString();

                // Both key fields are passed to the base Create, the same pair the lookups match
                // on.
                return Create(organizationRating, new List<System.Linq.Expressions.Expression<Func<Models.Models.Organization.OrganizationRating, string>>>()
                {
                    r => r.OrganizationId,
                    r => r.EventId
                });
            }
            else
            {
                // Copying the stored Id and keys points Update at the existing record; every other
                // value, such as Rating, comes from the caller.
                organizationRating.Id = ratings.Id;
                organizationRating.EventId = ratings.EventId;
                organizationRating.OrganizationId = ratings.OrganizationId;

                return Update(organizationRating);
            }
        }
    }
}
