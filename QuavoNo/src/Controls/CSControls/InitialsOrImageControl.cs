/*
 * Shows either a picture or a text label inside one clipping Frame. Any change to one of the four
 * bindable properties goes through the static Update callback into Refresh, which resets
 * visibility, image source, text and background together. Corner rounding is handled apart from
 * that by UpdateCorners, which runs from the ImageType setter and from SizeChanged, because the
 * circle's radius depends on the laid-out size.
 */
using Xamarin.Forms;

namespace QuavoNo.Controls.CSControls
{
    public enum ImageType
    {
        Circle,
        Square
    }

    /// <summary>
    /// Avatar: the picture at ImageUrl when IsImage is set, otherwise Text (initials or an icon
    /// glyph) on a ContentColor background; round, or with rounded corners for ImageType Square.
    /// </summary>
    public class InitialsOrImageControl : ContentView
    {
        public static readonly BindableProperty IsImageProperty =
            BindableProperty.Create(nameof(IsImage), typeof(bool), typeof(InitialsOrImageControl), false, propertyChanged: Update);

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(InitialsOrImageControl), null, propertyChanged: Update);

        public static readonly BindableProperty ImageUrlProperty =
            BindableProperty.Create(nameof(ImageUrl), typeof(string), typeof(InitialsOrImageControl), null, propertyChanged: Update);

        public static readonly BindableProperty ContentColorProperty =
            BindableProperty.Create(nameof(ContentColor), typeof(Color), typeof(InitialsOrImageControl), Color.LightGray, propertyChanged: Update);

        /// <summary>
        /// IsClippedToBounds makes the rounded corners crop the image as well as the background.
        /// </summary>
        private readonly Frame frame = new Frame { Padding = 0, HasShadow = false, IsClippedToBounds = true };
        private readonly Label label = new Label { HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };
        private readonly Image image = new Image { Aspect = Aspect.AspectFill };
        private ImageType imageType;

        public bool IsImage { get => (bool)GetValue(IsImageProperty); set => SetValue(IsImageProperty, value); }
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string ImageUrl { get => (string)GetValue(ImageUrlProperty); set => SetValue(ImageUrlProperty, value); }
        public Color ContentColor { get => (Color)GetValue(ContentColorProperty); set => SetValue(ContentColorProperty, value); }

        /// <summary>
        /// LabelFontSize and FontFamily are plain properties passed straight to the label, so they
        /// accept set values but cannot be binding targets.
        /// </summary>
        public double LabelFontSize { get => label.FontSize; set => label.FontSize = value; }

        public string FontFamily { get => label.FontFamily; set => label.FontFamily = value; }

        public ImageType ImageType
        {
            get => imageType;
            set { imageType = value; UpdateCorners(); }
        }

        public InitialsOrImageControl()
        {
            // Both views share the Grid's single cell, and the image, added last, sits on top;
            // Refresh keeps only one of them visible.
            frame.Content = new Grid { Children = { label, image } };
            Content = frame;
            SizeChanged += (s, e) => UpdateCorners();
            // Property-changed callbacks do not run for default values, so without this call the
            // LightGray background would never be applied.
            Refresh();
        }

        private static void Update(BindableObject bindable, object oldValue, object newValue) => ((InitialsOrImageControl)bindable).Refresh();

        private void Refresh()
        {
            // A picture needs both IsImage and a non-empty ImageUrl, so IsImage with a null URL
            // still shows the text; the URL string becomes an ImageSource through ImageSource's
            // implicit conversion.
            var showImage = IsImage && !string.IsNullOrEmpty(ImageUrl);
            image.IsVisible = showImage;
            image.Source = showImage ? (ImageSource)ImageUrl : null;
            label.IsVisible = !showImage;
            label.Text = Text;
            frame.BackgroundColor = ContentColor;
        }

        private void UpdateCorners()
        {
            // Width and Height are negative before layout, so nothing happens until SizeChanged
            // fires; for example, at 40 by 48 a Circle gets radius 20 and a Square always gets 8.
            var size = System.Math.Min(Width, Height);
            if (size > 0)
                frame.CornerRadius = ImageType == ImageType.Square ? 8 : (float)(size / 2);
        }
    }
}
