/*
 * Creates and lists social feed posts through the API. A new post is sent as an AppStatus body and
 * reported as a plain success flag, while listing fetches the posts of one event and parses them
 * into AppFeed items.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using QuavoNo.Enums;
using QuavoNo.Models.Models.Feed;
using QuavoNo.Services.Base;
using QuavoNo.Services.Http;
using QuavoNo.Helpers;

namespace QuavoNo.Services.Social
{
    public class SocialService : BaseService, ISocialService
    {
        public SocialService(IHttpService httpService) : base(httpService) { }

        public async Task<bool> CreateNewSocialPostAsync(AppStatus appStatus)
        {
            var url = new StringBuilder();
            url.Append($"{Helper.ApiBaseUrl}Social/SocialPost");

            var response = await HttpService.PostAsync(url.ToString(), appStatus, null, null);

            if (response.Success)
                return true;

            return false;
        }

        public async Task<List<AppFeed>> GetSocialPostsAsync(string eventId)
        {
            var url = new StringBuilder();
            url.Append($"{Helper.ApiBaseUrl}Social/GetPosts?EventId={eventId}");

            var response = await HttpService.GetAsync(url.ToString(), null, null);

            if (response.Success)
                return AppFeed.FromJson(response.Response);

            // A failed fetch returns an empty list, not null, so the feed can be bound or iterated
            // without a check.
            return new List<AppFeed>();
        }
    }
}
