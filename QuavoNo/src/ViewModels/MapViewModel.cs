/*
 * Shows one event on a map. InitializeAsync takes the event from a NavigationModel, and
 * GeneratePins turns it into at most one pin. The pin uses the event's stored latitude and
 * longitude when present; otherwise it geocodes the text that CalculateDetails builds from city,
 * country or venue. CreatePin both builds the pin and recentres MapSpan on it, so the bound map
 * moves as a side effect of creating a pin. Pins is replaced with a new collection rather than
 * edited, and any failure while building pins is tracked and leaves the previous Pins in place.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using QuavoNo.Models;
using QuavoNo.Models.Models;
using Microsoft.AppCenter.Crashes;
using ReactiveUI.Fody.Helpers;
using Xamarin.Essentials;
using Pin = Xamarin.Forms.Maps.Pin;
using Position = Xamarin.Forms.Maps.Position;
using MapSpan = Xamarin.Forms.Maps.MapSpan;
using Device = Xamarin.Forms.Device;
using QuavoNo.Helpers;
using QuavoNo.Repository.Custom;
using QuavoNo.ViewModels.Base;
using QuavoNo.Models.Enums;

namespace QuavoNo.ViewModels
{
    public class MapViewModel : ViewModelBase
    {
        /// <summary>
        /// Gets or sets pins for map component
        /// </summary>
        [Reactive] public ObservableCollection<Pin> Pins { get; set; }

        /// <summary>
        /// Gets or sets map span for map component
        /// </summary>
        [Reactive] public MapSpan MapSpan { get; set; } 

        /// <summary>
        /// Initializes a new instance of the <see cref="MapViewModel"/> class
        /// </summary>
        public MapViewModel()
        {
            // Starts empty so the map binding has a collection before InitializeAsync runs, and
            // also when no pin can be built.
            Pins = new ObservableCollection<Pin>();
        }

        /// <inheritdoc />
        public override string PageAnalytics => "Map View";

        /// <inheritdoc />
        public override async Task InitializeAsync(object navigationData)
        {
            AnalyticService.SendFlockAnalyticAsync(App.EventId, PageType.Map, "");
            // navigationData must be a NavigationModel<CustomEventModel>; any other object makes
            // the `as` cast yield null, and the next line throws before any pin is built.
            var navigationModel = navigationData as NavigationModel<CustomEventModel>;
            PageTitle = navigationModel.Title;
            await GeneratePins(navigationModel.Item);
        }

        /// <summary>
        /// Calculate the location details to show for an event
        /// </summary>
        /// <param name="event">Event</param>
        /// <returns>Results of the location for event</returns>
        private string CalculateDetails(CustomEventModel @event)
        {
            // Prefers "City Country" from Location, trimmed so a missing part leaves no stray
            // space: City "Lyon" with Country null gives "Lyon ", which trims to "Lyon". Without a
            // Location the venue is used directly.
            string result = @event.Location != null ? $"{@event.Location.City} {@event.Location.Country}".Trim() : @event.Venue;
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }
            // Reached when Location exists but city and country are both empty, so the trimmed
            // text is empty. The venue is used instead, and it may itself be null or empty.
            return @event.Venue;
        }

        /// <summary>
        /// Create pin with longitude / latitude points
        /// </summary>
        /// <param name="latitude"></param>
        /// <param name="longitude"></param>
        /// <param name="address"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        private Pin CreatePin(double? latitude, double? longitude, string address, string title)
        {
            // Returns null when either coordinate is missing, so callers can receive a null pin.
            if (latitude.HasValue && longitude.HasValue)
            {
                var pin = new Pin
                {
                    Address = address,
                    Label = title,
                    Position = new Position(latitude.Value, longitude.Value)
                };

                // Tapping the pin's info window hands its address to the platform maps app: an
                // Apple Maps query on iOS and a geo: URI on Android. Other platforms do nothing.
                // The address is URL-encoded so spaces and commas survive in the query.
                pin.InfoWindowClicked += (sender, args) =>
                {
                    switch (Device.RuntimePlatform)
                    {
                        case Device.iOS:
                            Launcher.TryOpenAsync(
                                new Uri("http://maps.apple.com/?q=" + WebUtility.UrlEncode(pin.Address)));
                            break;
                        case Device.Android:
                            Launcher.TryOpenAsync(new Uri("geo:0,0?q=" + WebUtility.UrlEncode(pin.Address)));
                            break;
                    }
                };
                
                // Zoom 12 gives a span of 360 / 2^12 = 360 / 4096 ≈ 0.088 degrees in both latitude
                // and longitude, centred on the pin.
                int zoom = 12; // between 1 and 18
                double scale = 360 / Math.Pow(2, zoom);
                
                // Configure MapSpan        
                MapSpan = new MapSpan(new Position(latitude.Value, longitude.Value), scale, scale);
                return pin;
            }

            return null;
        }

        /// <summary>
        /// Take in the event details and generate pins for the map
        /// </summary>
        /// <param name="customEventModel">custom event model</param>
        /// <returns></returns>
        private async Task GeneratePins(CustomEventModel customEventModel)
        {
            try
            {
                // Stored coordinates are used when Latitude is set; otherwise the address text is
                // geocoded.
                if(customEventModel.Location != null && customEventModel.Location.Latitude != null)
                { 
                    double? latitude = customEventModel.Location.Latitude;
                    double? longitude = customEventModel.Location.Longitude;
                    var pins = new List<Pin>
                    {
                        CreatePin(latitude, longitude, CalculateDetails(customEventModel), customEventModel.Title)
                    };
                    Pins = new ObservableCollection<Pin>(pins);
                }
                else
                {
                    string address = CalculateDetails(customEventModel);
                    if (!string.IsNullOrEmpty(address))
                    {
                        // Geocoding can return several matches; only the first is used for the
                        // pin.
                        var geolocationToEvent = await Geocoding.GetLocationsAsync(address);
                        if (geolocationToEvent.AnyOrNull())
                        {
                            var pins = new List<Pin>
                            {
                                CreatePin(geolocationToEvent.ToArray()[0].Latitude,
                                    geolocationToEvent.ToArray()[0].Longitude, CalculateDetails(customEventModel),
                                    customEventModel.Title)
                            };
                            Pins = new ObservableCollection<Pin>(pins);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Errors from geocoding or pin creation are recorded and swallowed, so the page
                // still opens with whatever Pins held before.
                Crashes.TrackError(e);
            }
        }
    }
}
