/*
 * Draws a row of tappable star shapes and colours them from Value. A change to Count or Path runs
 * Build, which recreates every star and then paints them. A change to Value or either colour only
 * runs Paint over the existing stars. A tap goes through OnStarTapped, which sets Value and so
 * repaints through the Value callback; Value is two-way, so the bound source sees the new rating.
 */
using System;
using QuavoNo.Controls.RatingViewControl;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace QuavoNo.Controls
{
    /// <summary>
    /// A row of Count stars drawn from the Path data; stars up to Value are filled with ColorOn,
    /// the rest outlined in OutlineOffColor. While EnableTouchEvents is on, tapping a star sets
    /// Value.
    /// </summary>
    public class RatingView : ContentView
    {
        /// <summary>
        /// Default of Path, and the fallback used when Path is set to null.
        /// </summary>
        private const string DefaultStar = "M9 11.3l3.71 2.7-1.42-4.36L15 7h-4.55L9 2.5 7.55 7H3l3.71 2.64L5.29 14z";
        /// <summary>
        /// Holds only the Path shapes made by Build, because Paint casts every child back to Path.
        /// </summary>
        private readonly StackLayout stars = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 2 };

        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double), typeof(RatingView), 0d, BindingMode.TwoWay, propertyChanged: Redraw);

        public static readonly BindableProperty CountProperty =
            BindableProperty.Create(nameof(Count), typeof(int), typeof(RatingView), 5, propertyChanged: Rebuild);

        public static readonly BindableProperty ColorOnProperty =
            BindableProperty.Create(nameof(ColorOn), typeof(Color), typeof(RatingView), Color.Gold, propertyChanged: Redraw);

        public static readonly BindableProperty OutlineOffColorProperty =
            BindableProperty.Create(nameof(OutlineOffColor), typeof(Color), typeof(RatingView), Color.LightGray, propertyChanged: Redraw);

        public static readonly BindableProperty PathProperty =
            BindableProperty.Create(nameof(Path), typeof(string), typeof(RatingView), DefaultStar, propertyChanged: Rebuild);

        /// <summary>
        /// RatingType and EnableTouchEvents have no change callback; they are only read at tap and
        /// paint time.
        /// </summary>
        public static readonly BindableProperty RatingTypeProperty =
            BindableProperty.Create(nameof(RatingType), typeof(RatingType), typeof(RatingView), RatingType.Full);

        public static readonly BindableProperty EnableTouchEventsProperty =
            BindableProperty.Create(nameof(EnableTouchEvents), typeof(bool), typeof(RatingView), true);

        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public int Count { get => (int)GetValue(CountProperty); set => SetValue(CountProperty, value); }
        public Color ColorOn { get => (Color)GetValue(ColorOnProperty); set => SetValue(ColorOnProperty, value); }
        public Color OutlineOffColor { get => (Color)GetValue(OutlineOffColorProperty); set => SetValue(OutlineOffColorProperty, value); }
        public string Path { get => (string)GetValue(PathProperty); set => SetValue(PathProperty, value); }
        public RatingType RatingType { get => (RatingType)GetValue(RatingTypeProperty); set => SetValue(RatingTypeProperty, value); }
        public bool EnableTouchEvents { get => (bool)GetValue(EnableTouchEventsProperty); set => SetValue(EnableTouchEventsProperty, value); }

        public RatingView()
        {
            Content = stars;
            Build();
        }

        private static void Rebuild(BindableObject bindable, object oldValue, object newValue) => ((RatingView)bindable).Build();

        private static void Redraw(BindableObject bindable, object oldValue, object newValue) => ((RatingView)bindable).Paint();

        private void Build()
        {
            stars.Children.Clear();
            var converter = new PathGeometryConverter();
            for (var i = 0; i < Count; i++)
            {
                // Each star parses its own geometry, and its width follows this control's
                // HeightRequest as it stands when Build runs, or 20 when that is not positive.
                var star = new Xamarin.Forms.Shapes.Path
                {
                    Data = (Geometry)converter.ConvertFromInvariantString(Path ?? DefaultStar),
                    Aspect = Stretch.Uniform,
                    StrokeThickness = 1,
                    WidthRequest = HeightRequest > 0 ? HeightRequest : 20
                };
                // Copies the loop variable so each tap handler keeps its own index instead of
                // sharing the final value of i.
                var index = i;
                var tap = new TapGestureRecognizer();
                tap.Tapped += (s, e) => OnStarTapped(index);
                star.GestureRecognizers.Add(tap);
                stars.Children.Add(star);
            }
            Paint();
        }

        private void OnStarTapped(int index)
        {
            // Taps are ignored when touch is switched off or when the control itself is disabled.
            if (!EnableTouchEvents || !IsEnabled)
                return;
            // A second tap on a full star of a half rating leaves half of it.
            var value = index + 1d;
            // Example with Half: at Value 3, a tap on the third star (index 2) gives 3, which
            // matches, so Value becomes 2.5; a further tap gives 3 again.
            if (RatingType == RatingType.Half && Math.Abs(Value - value) < 0.01)
                value -= 0.5;
            Value = value;
        }

        private void Paint()
        {
            for (var i = 0; i < stars.Children.Count; i++)
            {
                var star = (Xamarin.Forms.Shapes.Path)stars.Children[i];
                // Example with Half and Value 2.5: stars 1 and 2 are full at opacity 1, star 3
                // passes the half test and is filled at opacity 0.5, and stars 4 and 5 are off.
                // With Full, star 3 would be off.
                var on = Value >= i + 1 || (RatingType == RatingType.Half && Value >= i + 0.5);
                // Off stars get a transparent fill, so only their outline shows.
                star.Fill = new SolidColorBrush(on ? ColorOn : Color.Transparent);
                star.Stroke = new SolidColorBrush(on ? ColorOn : OutlineOffColor);
                star.Opacity = on && Value < i + 1 ? 0.5 : 1;
            }
        }
    }
}
