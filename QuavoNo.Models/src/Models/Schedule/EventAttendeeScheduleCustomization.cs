/*
 * Parses a schedule reply into an envelope of Schedule sessions. Each session links speakers,
 * track tags, one or more tracks and a venue, with an optional time range, offset and sort index.
 * ScheduleTrack and ScheduleVenue are small records nested inside each session, and FromJson
 * parses the whole reply with the shared Converter settings.
 */
using QuavoNo.Models.Converters;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace QuavoNo.Models.Models.Schedule
{
    public class EventAttendeeScheduleCustomization
    {
        [JsonProperty("succeeded")]
        public bool Succeeded { get; set; }

        /// <summary>
        /// Stays null if the reply has no data key.
        /// </summary>
        [JsonProperty("data")]
        public List<Schedule> Data { get; set; }

        [JsonProperty("errors")]
        public List<string> Errors { get; set; }

        public static EventAttendeeScheduleCustomization FromJson(string json) => Converter.DeserializeObject<EventAttendeeScheduleCustomization>(json, Converter.Settings);
    }


    public class Schedule : Base.CustomBaseModel
    {
        /// <summary>
        /// The three lists start empty so a new session can be filled at once; SessionTrack and
        /// SessionVenue stay null.
        /// </summary>
        public Schedule()
        {
            this.Speakers = new List<Speakers.Speaker>();
            this.Tags = new List<Track.TrackTag>();
            this.SessionTracks = new List<ScheduleTrack>();
        }


        public string SessionId { get; set; }

        public List<Speakers.Speaker> Speakers { get; set; }

        public List<Track.TrackTag> Tags { get; set; }

        public string Name { get; set; }
        public string Description { get; set; }
        public DateTimeOffset? StartDate { get; set; }
        public DateTimeOffset? EndDate { get; set; }
        /// <summary>
        /// The session holds both a single SessionTrack and a SessionTracks list, and nothing here
        /// keeps the two in step.
        /// </summary>
        public ScheduleTrack SessionTrack { get; set; }

        public List<ScheduleTrack> SessionTracks { get; set; }
        public ScheduleVenue SessionVenue { get; set; }
        public bool AllowRating { get; set; }
        public string TimezoneRegion { get; set; }
        /// <summary>
        /// Nullable; StartDate and EndDate are not shifted by it here and keep the offset they were
        /// parsed with.
        /// </summary>
        public int? UtcOffSet { get; set; }

        /// <summary>
        /// Nullable, so a session without an index has no sort position of its own.
        /// </summary>
        public int? OrderIndex { get; set; }
    }

    public class ScheduleTrack
    {
        public string SessionTrackId { get; set; }
        public string Colour { get; set; }
        public string Name { get; set; }
    }

    public class ScheduleVenue
    {
        public string SessionVenueId { get; set; }
        public string Name { get; set; }
    }
    
}
