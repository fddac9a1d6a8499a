/*
 * Adds two bindable properties to the Xamarin.Forms map and copies their values into the map's own
 * region and Pins. Any change to the pin source rebuilds every pin rather than applying the
 * change.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace QuavoNo.Controls.CSControls
{
    /// <summary>
    /// Map whose visible region and pins follow the bound MapSpan and PinsSource.
    /// </summary>
    public class BindableMap : Map
    {
        public static readonly BindableProperty MapSpanProperty =
            BindableProperty.Create(nameof(MapSpan), typeof(MapSpan), typeof(BindableMap), null,
                propertyChanged: (b, o, n) => { if (n != null) ((BindableMap)b).MoveToRegion((MapSpan)n); });

        public static readonly BindableProperty PinsSourceProperty =
            BindableProperty.Create(nameof(PinsSource), typeof(IEnumerable<Pin>), typeof(BindableMap), null, propertyChanged: OnPinsSourceChanged);

        public MapSpan MapSpan { get => (MapSpan)GetValue(MapSpanProperty); set => SetValue(MapSpanProperty, value); }

        public IEnumerable<Pin> PinsSource { get => (IEnumerable<Pin>)GetValue(PinsSourceProperty); set => SetValue(PinsSourceProperty, value); }

        private static void OnPinsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var map = (BindableMap)bindable;
            // The handler moves from the old collection to the new one, so a replaced collection
            // no longer drives this map.
            if (oldValue is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= map.OnPinsChanged;
            if (newValue is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += map.OnPinsChanged;
            // Rebuilds once right away, since assigning a collection raises no CollectionChanged
            // of its own; OnPinsChanged ignores its arguments, so nulls are fine.
            map.OnPinsChanged(null, null);
        }

        private void OnPinsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Clears and re-adds all pins for every change of any kind; a null source leaves the
            // map with no pins.
            Pins.Clear();
            if (PinsSource == null)
                return;
            foreach (var pin in PinsSource)
                Pins.Add(pin);
        }
    }
}
