/*
 * Models an event read from JSON, singly or as a list, with its venue, company, location,
 * organizations, speakers, sessions and per-user flags. IUserEvent, declared alongside, exposes
 * the three per-user flags as a separate interface.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using QuavoNo.Models.Enums;
using QuavoNo.Models.Models.Attendee;
using QuavoNo.Models.Models.Company;
using QuavoNo.Models.Models.Location;
using QuavoNo.Models.Models.Organization;
using QuavoNo.Models.Models.Speakers;
using QuavoNo.Models.Models.Schedule;

namespace QuavoNo.Models.Models.Events
{
    public class Event : BaseResponse, IUserEvent
    {
        /// <summary>
        /// Copies EventId into the base Id when the object is constructed, and again whenever
        /// EventId is set, as the JSON reader does after construction.
        /// </summary>
        public Event()
        {
            Id = EventId;
        }

        private string _eventId;

        /// <summary>
        /// Sets the backing field and the base Id in one assignment, so both hold the same value.
        /// </summary>
        public string EventId { get => _eventId; set => Id = _eventId = value; }

        public string Title { get; set; }

        public string ShortName { get; set; }

        public string Description { get; set; }

        public string Logo { get; set; }

        public string BackgroundImage { get; set; }

        public bool IsPublished { get; set; }

        /// <summary>
        /// Dates are read by IsoDateTimeConverter, which treats text with no zone as UTC; a missing
        /// date keeps DateTime.MinValue.
        /// </summary>
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public DateTime CloseDate { get; set; }

        public AccessType AccessType { get; set; }

        public string AccessPassword { get; set; }

        public string Venue { get; set; }

        /// <summary>
        /// Held as a plain string, as are Photos, Videos, Fields, PdFs and AppCustomizations below;
        /// nothing in this class parses them.
        /// </summary>
        public string FAQs { get; set; }

        public string AddionalPages { get; set; }

        public string Photos { get; set; }

        public object SponsorTypes { get; set; }

        public string Url { get; set; }

        public string Videos { get; set; }

        public string Fields { get; set; }

        public string PdFs { get; set; }

        public string AppCustomizations { get; set; }

        /// <summary>
        /// The full paths are needed because each of these types shares its name with its
        /// namespace, and a plain Company would resolve to that namespace.
        /// </summary>
        public Models.Company.Company Company { get; set; }

        public Models.Location.Location Location { get; set; }

        public List<Models.Organization.Organization> Organizations { get; set; }

        public List<Speaker> Speakers { get; set; }

        public List<Models.Schedule.Schedule> Sessions { get; set; }

        public SpeakerOrderBy SpeakerDefaultOrderBy { get; set; }

        public string EventAttendeeId { get; set; }

        /// <summary>
        /// Nullable, so null means the JSON gave no value, which differs from false.
        /// </summary>
        public bool? IsEventUnlocked { get; set; }

        public bool? IsRegisteredToEvent { get; set; }

        public bool IsEventOnline { get; set; }

        public string TimezoneRegion { get; set; }

        public bool DisableAppLoginSignup { get; set; }

        public List<EventAttendeeCategoryItem> EventAttendeeCategoryItems { get; set; }

        /// <summary>
        /// These call JsonConvert directly and skip Converter's wrapper, so errors reach the caller
        /// as Json.NET throws them.
        /// </summary>
        public static List<Event> FromListJson(string json) => JsonConvert.DeserializeObject<List<Event>>(json, Converters.Converter.Settings);

        public static Event FromJson(string json) => JsonConvert.DeserializeObject<Event>(json, Converters.Converter.Settings);
    }

    public interface IUserEvent
    {
        bool? IsEventUnlocked { get; set; }

        bool? IsRegisteredToEvent { get; set; }

        bool IsEventOnline { get; set; }
    }
}
