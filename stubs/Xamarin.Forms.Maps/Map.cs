// Stands in for Xamarin.Forms.Maps: a Map view holding its pins, pins with their info-window event, and the
// Position/MapSpan values. No map tiles are shown here, so moving to a region shows nothing.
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
        }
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

        public void MoveToRegion(MapSpan mapSpan)
        {
        }
    }
}
