/*
 * Declares saving one page rating asynchronously, returning a bool result.
 */
using QuavoNo.Models.Models.Page;
using System.Threading.Tasks;

namespace QuavoNo.Services.Rating
{
    public interface IRatingService
    {
        Task<bool> SaveRating(PageRating pageRating);
    }
}
