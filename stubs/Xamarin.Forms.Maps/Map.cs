// Stands in for Xamarin.Forms.Maps: a Map view holding its pins and the region it was moved to, pins with
// their info-window event, and the Position/MapSpan values. No map tiles are shown here.
using System;
using System.Collections.ObjectModel;

namespace Xamarin.Forms.Maps
{
    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public class MapSpan
    {
        public MapSpan(Position center, double latitudeDegrees, double longitudeDegrees)
        {
            Center = center;
            LatitudeDegrees = latitudeDegrees;
            LongitudeDegrees = longitudeDegrees;
        }

        public Position Center { get; }
        public double LatitudeDegrees { get; }
        public double LongitudeDegrees { get; }
    }

    public class Pin
    {
        public string Label { get; set; }
        public string Address { get; set; }
        public Position Position { get; set; }

        public event EventHandler InfoWindowClicked;

        // What the platform map calls when the pin's info window is tapped.
        public void SendInfoWindowClick() => InfoWindowClicked?.Invoke(this, EventArgs.Empty);
    }

    public class Map : View
    {
        public ObservableCollection<Pin> Pins { get; } = new ObservableCollection<Pin>();

        public MapSpan VisibleRegion { get; private set; }

        public void MoveToRegion(MapSpan mapSpan) => VisibleRegion = mapSpan;
    }
}
