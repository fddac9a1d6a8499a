/*
 * Builds the template that draws one received message: a faded caption bound to NameDate sits
 * above a left-aligned tinted bubble bound to Message. The template's factory runs once for each
 * item, so every item gets its own grid, labels and bubble.
 */
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Messages
{
    public partial class MessageDetailsView : ContentPage
    {
        private DataTemplate CreateReceivedMessageTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // The star row takes whatever height remains after the auto-sized caption row.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

                var nameDateLabel = new Label
                {
                    FontSize = (double)FindResource("LittleSize"),
                    Opacity = 0.5,
                    Margin = new Thickness(6, 0, 0, 0)
                };
                nameDateLabel.SetBinding(Label.TextProperty, "NameDate");
                // No row is set here, so the caption stays in row 0.
                grid.Children.Add(nameDateLabel);

                var messageLabel = new Label
                {
                    FontSize = (double)FindResource("MediumSize")
                };
                messageLabel.SetBinding(Label.TextProperty, "Message");

                // The zero top-left radius leaves one square corner under the caption, and
                // StartAndExpand keeps the bubble against the left edge.
                var bubble = new PancakeView
                {
                    Padding = new Thickness(12),
                    Margin = new Thickness(6),
                    CornerRadius = new CornerRadius(0, 8, 8, 8),
                    BackgroundColor = Color.FromRgb(230, 214, 243),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Content = messageLabel
                };
                Grid.SetRow(bubble, 1);
                grid.Children.Add(bubble);

                return new ContentView { Content = grid };
            });
        }
    }
}
