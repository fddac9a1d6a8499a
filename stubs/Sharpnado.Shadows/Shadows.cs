// Stands in for Sharpnado.Shadows (namespace Sharpnado.Shades): a ContentView that carries the corner radius
// and the shades to cast around its content, and the SingleShade markup extension; no shadow is drawn here.
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sharpnado.Shades
{
    public static class Initializer
    {
        // The logging flags only concern the platform renderers, which are not here.
        public static void Initialize(bool loggerEnable, bool debugLogEnable = false) { }
    }

    public class Shadows : ContentView
    {
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(int), typeof(Shadows), 0);
        public static readonly BindableProperty ShadesProperty = BindableProperty.Create(nameof(Shades), typeof(IEnumerable<Shade>), typeof(Shadows));

        public int CornerRadius { get => (int)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public IEnumerable<Shade> Shades { get => (IEnumerable<Shade>)GetValue(ShadesProperty); set => SetValue(ShadesProperty, value); }

        public static int GetCornerRadius(BindableObject view) => (int)view.GetValue(CornerRadiusProperty);
        public static void SetCornerRadius(BindableObject view, int value) => view.SetValue(CornerRadiusProperty, value);
    }

    public class Shade
    {
        public Point Offset { get; set; }
        public double Opacity { get; set; }
        public Color Color { get; set; }
    }

    public class SingleShadeExtension : IMarkupExtension<IEnumerable<Shade>>
    {
        public Point Offset { get; set; }
        public double Opacity { get; set; }
        public Color Color { get; set; }

        public IEnumerable<Shade> ProvideValue(IServiceProvider serviceProvider) => new[] { new Shade { Offset = Offset, Opacity = Opacity, Color = Color } };

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
