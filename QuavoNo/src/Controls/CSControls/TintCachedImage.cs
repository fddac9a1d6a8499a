using FFImageLoading.Forms;
using Xamarin.Forms;

namespace QuavoNo.Controls.CSControls
{
    /// <summary>
    /// Cached image drawn in TintColor (an icon recoloured to the theme) by the platform renderers.
    /// </summary>
    public class TintCachedImage : CachedImage
    {
        public static readonly BindableProperty TintColorProperty =
            BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(TintCachedImage), Color.Transparent);

        public Color TintColor
        {
            get => (Color)GetValue(TintColorProperty);
            set => SetValue(TintColorProperty, value);
        }
    }
}
