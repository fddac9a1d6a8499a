/*
 * Reads and saves ratings of sessions, speakers and organizations; FlockRatingType picks which of
 * three local repositories is used. Reads go only to the local repository. A save posts first and
 * touches local data only after the service returns true, so a refused post leaves the stored
 * rating as it was, and an exception from the service reaches the caller.
 */
using System;
using System.Threading.Tasks;
using QuavoNo.Enums;
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models;
using QuavoNo.Models.Models.Organization;
using QuavoNo.Models.Models.Page;
using QuavoNo.Models.Models.Schedule;
using QuavoNo.Models.Models.Speakers;
using QuavoNo.Repository.OrganizationRating;
using QuavoNo.Repository.ScheduleRating;
using QuavoNo.Repository.SpeakerRating;
using QuavoNo.Services.Rating;

namespace QuavoNo.Managers.Rating
{
    /// <summary>
    /// Sends a rating to the server as a page rating and, once accepted, keeps it in the local
    /// repository of its kind so the screen shows it next time.
    /// </summary>
    public class RatingManager : IRatingManager
    {
        /// <summary>
        /// Set once in the constructor and never replaced.
        /// </summary>
        private readonly IRatingService ratingService;
        private readonly IScheduleRatingRepository scheduleRatingRepository;
        private readonly ISpeakerRatingRepository speakerRatingRepository;
        private readonly IOrganizationRatingRepository organizationRatingRepository;

        public RatingManager(IRatingService ratingService,
                             IScheduleRatingRepository scheduleRatingRepository,
                             ISpeakerRatingRepository speakerRatingRepository,
                             IOrganizationRatingRepository organizationRatingRepository)
        {
            this.ratingService = ratingService;
            this.scheduleRatingRepository = scheduleRatingRepository;
            this.speakerRatingRepository = speakerRatingRepository;
            this.organizationRatingRepository = organizationRatingRepository;
        }

        public BaseRating GetRating(string eventId, string pageId, FlockRatingType flockRatingType)
        {
            switch (flockRatingType)
            {
                case FlockRatingType.Session:
                    return scheduleRatingRepository.GetRating(eventId, pageId);
                case FlockRatingType.Speaker:
                    return speakerRatingRepository.GetRating(eventId, pageId);
                // The default branch covers Organization and any other value, so an undefined enum
                // value reads organization ratings.
                default:
                    return organizationRatingRepository.GetRating(eventId, pageId);
            }
        }

        public async Task<bool> SaveRating(string eventId, string text, string pageId, int? rating, FlockRatingType flockRatingType)
        {
            // Maps the rating kind to the page type sent to the server, with the same fallback to
            // Organization as the switches, so the posted type and the local store always match.
            var pageType = flockRatingType == FlockRatingType.Session ? PageType.Session
                : flockRatingType == FlockRatingType.Speaker ? PageType.Speaker : PageType.Organization;

            // A null rating is sent as 0; the timestamp is UTC and the device id goes with the
            // rating.
            if (!await ratingService.SaveRating(new PageRating(rating ?? 0, eventId, DateTime.UtcNow, pageType, pageId, AppSettings.DeviceId, text)))
                return false;

            // Each kind stores the page id in its own id field: ScheduleId, SpeakerId or
            // OrganizationId.
            switch (flockRatingType)
            {
                case FlockRatingType.Session:
                    // The local record again turns a null rating into 0, matching what was posted.
                    return scheduleRatingRepository.SaveRating(new ScheduleRating { EventId = eventId, ScheduleId = pageId, Rating = rating ?? 0, Comment = text });
                case FlockRatingType.Speaker:
                    return speakerRatingRepository.SaveRating(new SpeakerRating { EventId = eventId, SpeakerId = pageId, Rating = rating ?? 0, Comment = text });
                default:
                    return organizationRatingRepository.SaveRating(new OrganizationRating { EventId = eventId, OrganizationId = pageId, Rating = rating ?? 0, Comment = text });
            }
        }
    }
}
