/*
 * A favorite flag for an event, extending BaseResponse's id and timestamps.
 */
namespace QuavoNo.Models.Models
{
    public class BaseFavorite : BaseResponse
    {
        public bool Favorite { get; set; }
        public string EventId { get; set; }
    }
}
