using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace QuavoNo.ViewModels.Events
{
    /// <summary>
    /// One choice of the event filter popup: events running within the next Days days, or, when
    /// Days is negative, between the dates picked in the popup.
    /// </summary>
    public class EventFilter : ReactiveObject
    {
        public EventFilter(string label, int days)
        {
            Label = label;
            Days = days;
        }

        public string Label { get; }

        public int Days { get; }

        [Reactive] public bool Selected { get; set; }
    }
}
