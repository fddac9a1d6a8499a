/*
 * Stores SpeakerRating records and reads a speaker's rating as a BaseRating by event id and
 * speaker id.
 */
using QuavoNo.Repository.Base.LiteDB;

namespace QuavoNo.Repository.SpeakerRating
{
    public interface ISpeakerRatingRepository : IBaseLiteDbRepository<Models.Models.Speakers.SpeakerRating>
    {
        Models.Models.BaseRating GetRating(string eventId, string speakerId);
        bool SaveRating(Models.Models.Speakers.SpeakerRating speakerRating);
    }
}
