/*
 * Wraps a ScheduleTrack as a filter option by copying its id, name and colour once, at
 * construction. Only IsSelected goes through the inherited Set; the other properties are plain.
 */
using QuavoNo.Models.Models.Schedule;

namespace QuavoNo.Models
{
    /// <summary>
    /// A session track as a filter option.
    /// </summary>
    public class ScheduleTrackModel : ObservableModel
    {
        private bool _isSelected;

        public ScheduleTrackModel(ScheduleTrack track)
        {
            ScheduleTrackId = track.SessionTrackId;
            Name = track.Name;
            SessionColour = track.Colour;
        }

        public string ScheduleTrackId { get; set; }
        public string Name { get; set; }
        public string SessionColour { get; set; }
        public bool IsSelected { get => _isSelected; set => Set(ref _isSelected, value); }
    }
}
