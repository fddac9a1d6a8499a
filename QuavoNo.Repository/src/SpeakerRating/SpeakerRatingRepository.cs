/*
 * Stores one rating per event and speaker pair. GetRating returns the stored record as a
 * BaseRating, or a new BaseRating with Rating 0 when none matches, so an unrated speaker looks the
 * same as one stored with 0. SaveRating inserts with a fresh Guid Id or overwrites the matched
 * record, keeping its Id, EventId and SpeakerId.
 */
using System;
using System.Collections.Generic;
using QuavoNo.Models.Models;
using QuavoNo.Models.Models.Speakers;
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.SpeakerRating
{
    public class SpeakerRatingRepository: BaseLiteDbRepository<Models.Models.Speakers.SpeakerRating>,
        ISpeakerRatingRepository
    {
        public Models.Models.BaseRating GetRating(string eventId, string speakerId)
        {
            var ratings = FindOne(r => r.EventId == eventId && r.SpeakerId == speakerId);

            if(ratings != null)
            {
                return ratings;
            }
            else
            {
                return new Models.Models.BaseRating() { Rating = 0 };
            }
        }

        public bool SaveRating(Models.Models.Speakers.SpeakerRating speakerRating)
        {
            var ratings = FindOne(r => r.EventId == speakerRating.EventId && r.SpeakerId == speakerRating.SpeakerId);

            if(ratings == null)
            {
                speakerRating.Id = Guid.NewGuid().ToString();

                return Create(speakerRating, new List<System.Linq.Expressions.Expression<Func<Models.Models.Speakers.SpeakerRating, string>>>()
                {
                    r => r.SpeakerId,
                    r => r.EventId
                });
            }
            else
            {
                // Copying the stored Id and keys points Update at the existing record; all other
                // values come from the caller.
                speakerRating.Id = ratings.Id;
                speakerRating.EventId = ratings.EventId;
                speakerRating.SpeakerId = ratings.SpeakerId;

                return Update(speakerRating);
            }
        }
    }
}
