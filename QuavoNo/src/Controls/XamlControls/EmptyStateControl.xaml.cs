/*
 * Pushes its two string properties straight into the named image and label built by
 * InitializeComponent, each through its own change callback.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Controls.XamlControls
{
    /// <summary>
    /// Picture and message of an empty list; ImageSource is the id of an image embedded in this
    /// assembly ("QuavoNo.Images.x.png").
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmptyStateControl : ContentView
    {
        /// <summary>
        /// The string is an embedded resource id looked up in the assembly that contains this
        /// control; null or empty clears the picture.
        /// </summary>
        public static readonly BindableProperty ImageSourceProperty =
            BindableProperty.Create(nameof(ImageSource), typeof(string), typeof(EmptyStateControl), null,
                propertyChanged: (b, o, n) => ((EmptyStateControl)b).image.Source =
                    string.IsNullOrEmpty((string)n) ? null : Xamarin.Forms.ImageSource.FromResource((string)n, typeof(EmptyStateControl).Assembly));

        /// <summary>
        /// The text is copied as is, so null leaves the label empty.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(EmptyStateControl), null,
                propertyChanged: (b, o, n) => ((EmptyStateControl)b).label.Text = (string)n);

        public string ImageSource
        {
            get => (string)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public EmptyStateControl()
        {
            InitializeComponent();
        }
    }
}
