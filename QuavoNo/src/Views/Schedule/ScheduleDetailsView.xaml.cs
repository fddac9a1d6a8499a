/*
 * Builds the schedule details page and attaches code-built item templates to its track, video,
 * speaker and document lists once the XAML-defined controls exist. The track template draws each
 * row as a coloured dot beside the track name, hiding the row according to its Name through a
 * converter looked up by FindResource. FindResource searches the page's resources before the
 * application's.
 */
using QuavoNo.Controls;
using QuavoNo.Interfaces;
using QuavoNo.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.SharedTransitions;
namespace QuavoNo.Views.Schedule
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScheduleDetailsView : ContentPage
    {
        
        public ScheduleDetailsView()
        {
            // This must come first: TracksList and the other lists are only assigned by
            // InitializeComponent, so setting templates earlier would hit null fields.
            InitializeComponent();
            InitializeReceiptPhotos();
            TracksList.ItemTemplate = CreateTrackTemplate();
            VideosList.ItemTemplate = CreateVideoItemTemplate();
            SpeakersList.ItemTemplate = new DataTemplate(CreateSpeakerItemTemplate);
            DocumentsList.ItemTemplate = CreateDocumentItemTemplate();
        }

        private DataTemplate CreateTrackTemplate()
        {
            // The factory runs for each displayed item, so every row gets its own layout, dot and
            // label bound to that item.
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(6)
                };
                layout.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Name", converter: FindResource("TrackNameToBoolVisibilityConverter") as IValueConverter));

                var colourMarker = new BoxView
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    CornerRadius = new CornerRadius(5),
                    HeightRequest = 10d,
                    WidthRequest = 10d
                };
                colourMarker.SetBinding(BoxView.ColorProperty, "SessionColour");
                layout.Children.Add(colourMarker);

                var nameLabel = new Label
                {
                    Style = FindResource("HalfOpacityStyle") as Style
                };
                nameLabel.SetBinding(Label.TextProperty, "Name");
                layout.Children.Add(nameLabel);

                return layout;
            });
        }

        /// <summary>
        /// Page-level keys shadow application ones; a key found in neither gives null, which the
        /// callers' "as" casts pass through as a null converter or style.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
