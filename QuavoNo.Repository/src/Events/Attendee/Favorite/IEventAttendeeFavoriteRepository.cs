/*
 * Stores EventAttendeeFavorite records and adds a save plus a favourite check by event id with an
 * optional sub id.
 */
using QuavoNo.Models.Models.Attendee;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Events.Attendee.Favorite
{
    public interface IEventAttendeeFavoriteRepository : IBaseLiteDbRepository<EventAttendeeFavorite>
    {
        bool IsFavorite(string eventId, string subID = "");
        bool SaveFavorite(EventAttendeeFavorite eventAttendeeFavorite);
    }
}
