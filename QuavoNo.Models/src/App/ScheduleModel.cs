/*
 * Display model of a session: dates converted with the given timezone, venue, tracks, speakers and
 * media, plus three user flags that raise change notifications. The track list and the chosen
 * track are built so that a chosen track is always an item of Tracks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuavoNo.Models.Models.Schedule;

namespace QuavoNo.Models
{
    /// <summary>
    /// A session as shown in the app, with its times in the event's time zone and the user's
    /// bookmark, reminder and calendar flags.
    /// </summary>
    public class ScheduleModel : BaseListModel, IUserSchedule
    {
        private bool _isUserSubscribed;
        private bool _isUserReminded;
        private bool _isCalendarAdded;

        public ScheduleModel(Schedule schedule, string timezone)
        {
            Id = schedule.SessionId;
            Title = schedule.Name;
            // Set directly rather than through SetName, so Key and the image fields stay unset
            // until ResetKey is called.
            FullName = schedule.Name;
            Description = schedule.Description;
            // A missing start converts the default value.
            StartDate = TimeZoneConverter.ToEventTime(schedule.StartDate ?? default, timezone);
            // A missing end falls back to the start, and then to the default value.
            EndDate = TimeZoneConverter.ToEventTime(schedule.EndDate ?? schedule.StartDate ?? default, timezone);
            Venue = schedule.SessionVenue?.Name;
            AllowRating = schedule.AllowRating;
            OrderIndex = schedule.OrderIndex;
            Tracks = (schedule.SessionTracks ?? new List<ScheduleTrack>()).Select(r => new ScheduleTrackModel(r)).ToList();
            if (schedule.SessionTrack != null)
            {
                // The session's own track is looked up by id among the listed tracks.
                ScheduleTrack = Tracks.FirstOrDefault(r => r.ScheduleTrackId == schedule.SessionTrack.SessionTrackId);
                // If the track is not listed it is appended, so ScheduleTrack always appears in
                // Tracks.
                if (ScheduleTrack == null)
                    Tracks.Add(ScheduleTrack = new ScheduleTrackModel(schedule.SessionTrack));
            }
            else
            {
                // Without a session track the first listed track is used, or null when there are
                // none.
                ScheduleTrack = Tracks.FirstOrDefault();
            }
            // Each speaker is built with the same timezone.
            Speakers = (schedule.Speakers ?? new List<Models.Speakers.Speaker>()).Select(r => new SpeakerModel(r, timezone)).ToList();
            // Fills Photos, Videos and Pdfs from the session's JSON texts; null or empty texts
            // give empty lists.
            SetMedia(schedule);
        }

        public string Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Time => $"{StartDate:HH:mm} - {EndDate:HH:mm}";
        public string Venue { get; set; }
        public bool AllowRating { get; set; }
        public int? OrderIndex { get; set; }
        public List<ScheduleTrackModel> Tracks { get; set; }
        public ScheduleTrackModel ScheduleTrack { get; set; }
        public List<SpeakerModel> Speakers { get; set; }

        public bool IsUserSubscribed { get => _isUserSubscribed; set => Set(ref _isUserSubscribed, value); }
        public bool IsUserReminded { get => _isUserReminded; set => Set(ref _isUserReminded, value); }
        public bool IsCalendarAdded { get => _isCalendarAdded; set => Set(ref _isCalendarAdded, value); }
    }
}
