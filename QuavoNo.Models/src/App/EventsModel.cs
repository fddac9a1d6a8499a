/*
 * Display model of an event, copied from Event with a place line and a date-range text. Only
 * IsFavorite raises change notifications; setting the other properties notifies nothing.
 */
using System;
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models.Events;

namespace QuavoNo.Models
{
    /// <summary>
    /// An event in the events lists, with the user's favourite and unlock state.
    /// </summary>
    public class EventsModel : ObservableModel, IUserEvent
    {
        private bool _isFavorite;

        public EventsModel(Event @event)
        {
            Id = @event.EventId;
            Title = @event.Title;
            // City and country are joined and trimmed, so a location with only the city "Paris"
            // gives "Paris". Without a Location, the venue text is used instead.
            Details = @event.Location != null ? $"{@event.Location.City} {@event.Location.Country}".Trim() : @event.Venue;
            Logo = @event.Logo;
            StartDate = @event.StartDate;
            EndDate = @event.EndDate;
            AccessType = @event.AccessType;
            Password = @event.AccessPassword;
            Timezone = @event.TimezoneRegion;
            IsEventUnlocked = @event.IsEventUnlocked;
            IsRegisteredToEvent = @event.IsRegisteredToEvent;
            IsEventOnline = @event.IsEventOnline;
        }

        public string Id { get; set; }
        public string Title { get; set; }
        public string Details { get; set; }
        public string Logo { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// A one-day event shows a single date. A longer one shows day and month for the start and
        /// the year only at the end, so a span crossing the new year shows just the end year.
        /// </summary>
        public string DateString => StartDate.Date == EndDate.Date ? $"{StartDate:dd MMM yyyy}" : $"{StartDate:dd MMM} - {EndDate:dd MMM yyyy}";
        public AccessType AccessType { get; set; }
        public string Password { get; set; }
        public string Timezone { get; set; }
        /// <summary>
        /// Nullable, so an unknown state stays distinct from false.
        /// </summary>
        public bool? IsEventUnlocked { get; set; }
        public bool? IsRegisteredToEvent { get; set; }
        public bool IsEventOnline { get; set; }
        public bool IsFavorite { get => _isFavorite; set => Set(ref _isFavorite, value); }
    }
}
