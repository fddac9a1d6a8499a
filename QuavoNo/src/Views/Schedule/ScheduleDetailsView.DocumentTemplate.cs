/*
 * Builds the row template for a list of documents: each row is a two-column grid holding an icon
 * and the item's Name, and tapping a row sends that item to the page's GotoWebViewPageCommand.
 * Font and size values come from FindStaticResource, which looks in the page's resources before
 * the application's.
 */
using QuavoNo.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Schedule
{
    public partial class ScheduleDetailsView : ContentPage
    {
        private DataTemplate CreateDocumentItemTemplate()
        {
            // The factory runs for each rendered item, so every row gets its own grid, gesture and
            // labels.
            return new DataTemplate(() =>
            {
                var itemGrid = new Grid();

                var tapGesture = new TapGestureRecognizer();
                // The row's BindingContext is the document item, so the command is reached through
                // mainGrid's BindingContext instead; mainGrid must already exist when rows are
                // built.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.GotoWebViewPageCommand", source: mainGrid));
                // "." passes the whole item as the command parameter.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                itemGrid.GestureRecognizers.Add(tapGesture);

                // The Auto column fits the icon and the Star column takes the rest, where long
                // names are cut at the tail.
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var iconLabel = new Label
                {
                    Opacity = 0.35,
                    FontFamily = (string)FindStaticResource("FontAwesomeFont"),
                    FontSize = (double)FindStaticResource("BigSize"),
                    HorizontalTextAlignment = TextAlignment.Start,
                    Margin = new Thickness(12),
                    Text = "\uF1C1"
                };
                itemGrid.Children.Add(iconLabel);

                var nameLabel = new Label
                {
                    FontSize = (double)FindStaticResource("MediumSize"),
                    TextColor = Color.FromRgb(55, 78, 255),
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Margin = new Thickness(12)
                };
                // Column 1 puts the name to the right of the icon, which stays in column 0 by
                // default.
                Grid.SetColumn(nameLabel, 1);
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
                itemGrid.Children.Add(nameLabel);

                return itemGrid;
            });
        }

        /// <summary>
        /// A key found in the page's resources overrides the application's; the casts at the call
        /// sites expect the value to exist with the matching type.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }
    }
}
