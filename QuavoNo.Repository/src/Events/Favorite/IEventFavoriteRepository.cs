/*
 * Stores EventFavorite records that answer four per-event flags: favourite, push registered, user
 * alerted and unlocked. Each flag has a check by event id and a call that takes an EventFavorite
 * to set it.
 */
using QuavoNo.Models.Models.Events;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Events.Favorite
{
    public interface IEventFavoriteRepository : IBaseLiteDbRepository<EventFavorite>
    {
        bool IsFavorite(string eventId, string subID = "");
        bool IsPushRegistered(string eventId);
        bool RegisterPush(EventFavorite eventFavorite);
        bool IsUserAlerted(string eventId);
        bool RegisterUserAlerted(EventFavorite eventFavorite);
        bool SaveFavorite(EventFavorite eventFavorite);
        bool IsEventUnlocked(string eventId);
        bool UnlockEvent(EventFavorite eventFavorite);
    }
}
