/*
 * Builds the data template for one clickable document row in the speaker details page, with an
 * icon in the left column and the item's Name in the right. Tapping anywhere on the row runs a
 * command taken from actionBar's binding context and passes it the row's item.
 */
using QuavoNo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Speakers
{
    public partial class SpeakersDetailsView : ContentPage
    {
        private DataTemplate CreateDocumentLinkTemplate()
        {
            // The factory runs each time the template is applied, so every row gets its own grid,
            // gesture and labels.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Star }
                    }
                };

                var tapGesture = new TapGestureRecognizer();
                // The row's own context is its item, so the command is resolved through
                // actionBar's BindingContext instead.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.GotoWebViewPageCommand", source: actionBar));
                // "." hands the whole row item to the command.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                grid.GestureRecognizers.Add(tapGesture);

                var iconLabel = new Label
                {
                    Opacity = 0.35,
                    FontFamily = (string)FindResource("FontAwesomeFont"),
                    FontSize = (double)FindResource("BigSize"),
                    HorizontalTextAlignment = TextAlignment.Start,
                    Margin = new Thickness(6),
                    Text = "\uF1C1"
                };
                grid.Children.Add(iconLabel);

                var nameLabel = new Label();
                // Column 1 is Star-sized, so the name takes the remaining width and is cut off at
                // its end if too long.
                Grid.SetColumn(nameLabel, 1);
                nameLabel.FontSize = (double)FindResource("MediumSize");
                nameLabel.TextColor = Color.FromHex("#374EFF");
                nameLabel.LineBreakMode = LineBreakMode.TailTruncation;
                nameLabel.Margin = new Thickness(12);
                nameLabel.SetBinding(Label.TextProperty, "Name");
                grid.Children.Add(nameLabel);

                return grid;
            });
        }
    }
}
