using System;

namespace QuavoNo.Models
{
    /// <summary>
    /// One day in a date strip.
    /// </summary>
    public class CalendarDate : ObservableModel
    {
        private bool _selected;

        public DateTime Date { get; set; }
        public int Day { get; set; }
        public string DayShortName { get; set; }
        public bool Selected { get => _selected; set => Set(ref _selected, value); }
    }
}
