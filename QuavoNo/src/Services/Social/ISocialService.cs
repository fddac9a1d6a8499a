/*
 * Declares listing an event's social feed posts and creating a new post from a status.
 */
using QuavoNo.Models.Models.Feed;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuavoNo.Services.Social
{
    public interface ISocialService
    {
        Task<List<AppFeed>> GetSocialPostsAsync(string eventId);
        Task<bool> CreateNewSocialPostAsync(AppStatus appStatus);
    }
}
