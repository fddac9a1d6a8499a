/*
 * Posts a page rating to the API and reports whether the server accepted it. The PageRating object
 * is handed to HttpService.PostAsync as the request body, and the reply content is never parsed.
 */
using System.Text;
using System.Threading.Tasks;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Models.Models.Page;
using QuavoNo.Services.Base;
using QuavoNo.Services.Http;
using Humanizer;

namespace QuavoNo.Services.Rating
{
    public class RatingService : BaseService, IRatingService
    {
        public RatingService(IHttpService httpService) : base(httpService) { }

        public async Task<bool> SaveRating(PageRating pageRating)
        {
            var url = new StringBuilder();
            url.Append($"{Helper.ApiBaseUrl}User/PostPageRating");

            var response = await HttpService.PostAsync(url.ToString(), pageRating, null, null);

            if (response.Success)
                return true;

            return false;
        }
    }
}
