/*
 * A numeric rating with a comment for an event, built on BaseResponse.
 */
namespace QuavoNo.Models.Models
{
    public class BaseRating : BaseResponse
    {
        public string EventId { get; set; }
        public int Rating { get; set; }
        public string Comment { get; set; }
    }
}
