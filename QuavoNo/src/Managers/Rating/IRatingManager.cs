/*
 * Declares reading and saving a rating keyed by event, page and rating type; the numeric score is
 * nullable and passed alongside the text.
 */
using QuavoNo.Enums;
using QuavoNo.Models.Models;
using System.Threading.Tasks;

namespace QuavoNo.Managers.Rating
{
    public interface IRatingManager
    {
        BaseRating GetRating(string eventId, string pageId, FlockRatingType flockRatingType);
        Task<bool> SaveRating(string eventId, string text, string pageId, int? rating, FlockRatingType flockRatingType);
    }
}
