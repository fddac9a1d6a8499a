using System;
using System.Collections.Generic;
using QuavoNo.Enums;

namespace QuavoNo.Models
{
    /// <summary>
    /// The meeting being created or edited, carried between the two meeting form steps.
    /// </summary>
    public class CreateNewMeetingModel
    {
        public string Id { get; set; }
        public string EventId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Venue { get; set; }
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public MeetingType MeetingType { get; set; }
        public IEnumerable<AttendeeModel> Attendees { get; set; }
        public IEnumerable<string> AttendeeIds { get; set; }
    }
}
