/*
 * Keeps favoriteLabel's visibility in step with ShowFavoriteIcon, setting it from the change
 * callback and once more in the constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Controls.XamlControls
{
    /// <summary>
    /// Tile of one event: logo, title and dates, with the favourite heart when ShowFavoriteIcon.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventsDataTemplate : ContentView
    {
        public static readonly BindableProperty ShowFavoriteIconProperty =
            BindableProperty.Create(nameof(ShowFavoriteIcon), typeof(bool), typeof(EventsDataTemplate), false,
                propertyChanged: (b, o, n) => ((EventsDataTemplate)b).favoriteLabel.IsVisible = (bool)n);

        public bool ShowFavoriteIcon
        {
            get => (bool)GetValue(ShowFavoriteIconProperty);
            set => SetValue(ShowFavoriteIconProperty, value);
        }

        public EventsDataTemplate()
        {
            InitializeComponent();
            // Change callbacks do not run for the default false, so this first assignment is what
            // hides the heart at the start.
            favoriteLabel.IsVisible = ShowFavoriteIcon;
        }
    }
}
