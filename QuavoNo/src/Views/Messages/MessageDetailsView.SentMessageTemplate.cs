/*
 * Builds the item template for a sent message: a two-row grid with a faded, right-aligned
 * name/date caption above a white bubble holding the message text, placed at the trailing edge.
 * Font sizes are looked up in the page's resources first, then the application's, each time a
 * template instance is created.
 */
using QuavoNo.Controls;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;
using ReactiveUI;

namespace QuavoNo.Views.Messages
{
    public partial class MessageDetailsView : ContentPage
    {
        private DataTemplate CreateSentMessageTemplate()
        {
            // The factory runs once per rendered item, so every item gets its own grid, labels and
            // bindings.
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

                var nameDateLabel = new Label
                {
                    FontSize = (double)FindResource("LittleSize"),
                    Opacity = 0.5,
                    Margin = new Thickness(0, 0, 6, 0),
                    HorizontalTextAlignment = TextAlignment.End
                };
                Grid.SetRow(nameDateLabel, 0);
                nameDateLabel.SetBinding(Label.TextProperty, "NameDate");
                grid.Children.Add(nameDateLabel);

                var messageLabel = new Label
                {
                    FontSize = (double)FindResource("MediumSize")
                };
                messageLabel.SetBinding(Label.TextProperty, "Message");

                var bubble = new PancakeView
                {
                    Padding = new Thickness(12),
                    CornerRadius = new CornerRadius(8, 0, 8, 8),
                    Margin = new Thickness(6),
                    BackgroundColor = Color.White,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Content = messageLabel
                };
                Grid.SetRow(bubble, 1);
                grid.Children.Add(bubble);

                return new ContentView { Content = grid };
            });
        }

        private object FindResource(string key)
        {
            // Page-level resources override application-level ones with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }
    }
}
