/*
 * Keeps a favorite flag per event id. SaveFavorite looks up an existing record by EventId,
 * inserting one with a fresh GUID when none exists and otherwise updating it. IsFavorite reads the
 * flag back from that record.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using QuavoNo.Models.Models.Attendee;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.Events.Attendee.Favorite
{
    public class EventAttendeeFavoriteRepository : BaseLiteDbRepository<EventAttendeeFavorite>,
        IEventAttendeeFavoriteRepository
    {
        public bool IsFavorite(string eventId, string subID = "")
        {
            var databaseAttendeeFavorite = FindOne(r => r.EventId == eventId);
            // With no stored record for the event, the answer is false.
            return databaseAttendeeFavorite != null && databaseAttendeeFavorite.Favorite;
        }

        public bool SaveFavorite(EventAttendeeFavorite eventAttendeeFavorite)
        {
            var databaseAttendeeFavorite = FindOne(r => r.EventId == eventAttendeeFavorite.EventId);
            if (databaseAttendeeFavorite == null)
            {
                eventAttendeeFavorite.Id = Guid.NewGuid().ToString();
                return Create(eventAttendeeFavorite,
                    new List<Expression<Func<EventAttendeeFavorite, string>>> {r => r.EventId});
            }
            else
            {
                eventAttendeeFavorite.EventId = databaseAttendeeFavorite.EventId;
                // Reusing the stored Id makes the update apply to the existing record for this
                // event instead of a new identity.
                eventAttendeeFavorite.Id = databaseAttendeeFavorite.Id;
                return Update(eventAttendeeFavorite);
            }
        }
    }
}
