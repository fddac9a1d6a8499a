/*
 * Display model of a meeting: times converted with the given timezone, the member list, and the
 * entry for the current attendee. The three user flags raise change notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuavoNo.Models.Models.Meeting;
using QuavoNo.Models.Models.Schedule;

namespace QuavoNo.Models
{
    /// <summary>
    /// A meeting as shown in the app, with its times in the event's time zone and the current
    /// attendee's own member entry.
    /// </summary>
    public class MeetingModel : ObservableModel, IUserSchedule
    {
        private bool _isUserSubscribed;
        private bool _isUserReminded;
        private bool _isCalendarAdded;

        public MeetingModel(MeetingData meeting, string timezone, string eventAttendeeId)
        {
            Id = meeting.MeetingId;
            EventId = meeting.EventId;
            Title = meeting.Title;
            Description = meeting.Description;
            Venue = meeting.Venue;
            // new DateTimeOffset takes its offset from the DateTime's Kind before the conversion:
            // zero for Utc, and the device's offset for Local or Unspecified. A missing start
            // leaves default(DateTime).
            StartDate = meeting.StartTime.HasValue ? TimeZoneConverter.ToEventTime(new DateTimeOffset(meeting.StartTime.Value), timezone) : default;
            // A missing end falls back to the converted start, so Time then shows the same HH:mm
            // twice.
            EndDate = meeting.EndTime.HasValue ? TimeZoneConverter.ToEventTime(new DateTimeOffset(meeting.EndTime.Value), timezone) : StartDate;
            // A null member list becomes empty, so the lookup below cannot throw.
            Members = meeting.Members ?? new List<Member>();
            // Matched on UserId against the attendee id; null when the attendee is not among the
            // members.
            Member = Members.FirstOrDefault(r => r.UserId == eventAttendeeId);
        }

        public string Id { get; set; }
        public string EventId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Venue { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Time => $"{StartDate:HH:mm} - {EndDate:HH:mm}";
        public List<Member> Members { get; set; }
        public Member Member { get; set; }

        public bool IsUserSubscribed { get => _isUserSubscribed; set => Set(ref _isUserSubscribed, value); }
        public bool IsUserReminded { get => _isUserReminded; set => Set(ref _isUserReminded, value); }
        public bool IsCalendarAdded { get => _isCalendarAdded; set => Set(ref _isCalendarAdded, value); }
    }
}
