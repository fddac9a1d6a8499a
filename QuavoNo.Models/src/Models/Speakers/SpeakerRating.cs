/*
 * A rating aimed at a speaker, built on BaseRating.
 */
namespace QuavoNo.Models.Models.Speakers
{
    public class SpeakerRating : BaseRating
    {
        public string SpeakerId { get; set; }
    }
}
