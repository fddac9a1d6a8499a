/*
 * Builds in code the row template for a speaker's video list. Each row is a two-column grid: a
 * rounded cached thumbnail with an icon label drawn over it on the left, and a bound description
 * on the right. Tapping a row passes that row's item to a command taken from actionBar's binding
 * context. Font sizes and styles are looked up in the page's resources first, then in the
 * application's.
 */
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using QuavoNo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Speakers
{
    public partial class SpeakersDetailsView : ContentPage
    {
        private DataTemplate CreateVideoItemTemplate()
        {
            // The factory runs once for each row it creates, so every row gets its own grid and
            // gesture recognizer.
            return new DataTemplate(() =>
            {
                var itemGrid = new Grid
                {
                    ColumnSpacing = 16,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                var tapGesture = new TapGestureRecognizer();
                // A row's own BindingContext is its video item, so the command is bound through
                // actionBar, whose BindingContext holds GotoWebViewPageCommand.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.GotoWebViewPageCommand", source: actionBar));
                // The path "." binds to the row's item itself, so the command receives the tapped
                // video.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                itemGrid.GestureRecognizers.Add(tapGesture);

                // The Auto column fits the 64-unit thumbnail plus 3-unit margins on each side, 70
                // in all; the Star column takes the remaining width.
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var thumbnail = new CachedImage
                {
                    Margin = new Thickness(3),
                    WidthRequest = 64,
                    HeightRequest = 64,
                    Aspect = Aspect.AspectFill
                };
                Grid.SetColumn(thumbnail, 0);
                thumbnail.SetBinding(CachedImage.SourceProperty, "Thumbnail");
                thumbnail.Transformations.Add(new RoundedTransformation { Radius = 40 });
                itemGrid.Children.Add(thumbnail);

                var videoIcon = new Label
                {
                    TextColor = Color.White,
                    FontSize = (double)FindStaticResource("MediumSize")
                };
                // Shares column 0 with the thumbnail and is added after it, so it draws on top.
                Grid.SetColumn(videoIcon, 0);
                videoIcon.Style = (Style)FindStaticResource("VideoIconStyle");
                itemGrid.Children.Add(videoIcon);

                var descriptionLabel = new Label
                {
                    FontSize = (double)FindStaticResource("MediumSize"),
                    VerticalTextAlignment = TextAlignment.Center
                };
                Grid.SetRow(descriptionLabel, 0);
                Grid.SetColumn(descriptionLabel, 1);
                descriptionLabel.SetBinding(Label.TextProperty, "Description");
                itemGrid.Children.Add(descriptionLabel);

                return itemGrid;
            });
        }

        private object FindStaticResource(string key)
        {
            // When neither dictionary holds the key, the application dictionary's indexer throws
            // rather than returning null.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            return Application.Current.Resources[key];
        }
    }
}
