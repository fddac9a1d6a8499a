/*
 * Builds the template for each row of a video list: a grid with a rounded thumbnail and an
 * overlaid icon in an auto-width column, and the bound description in the remaining width. Tapping
 * a row runs the page's command with that row's item.
 */
using ReactiveUI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Schedule {
    public partial class ScheduleDetailsView : ContentPage {

        /// <summary>
        /// The factory lambda runs for each row created, so every row gets its own grid, gesture
        /// and labels.
        /// </summary>
        DataTemplate CreateVideoItemTemplate() => new DataTemplate(() => {

            var itemGrid = new Grid {
                ColumnSpacing = 16,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions  = {
                    new ColumnDefinition  {Width = new GridLength  (1, GridUnitType.Auto)},
                    new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) }
                }
            };

            var tapGesture = new TapGestureRecognizer();
            // The source is mainGrid, not the row, because a row's BindingContext is its item
            // while the command lives on the page's context.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding {
                Source = this.mainGrid,
                Path = "BindingContext.GotoWebViewPageCommand" });
            // "." passes the tapped row's whole item as the command parameter.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            itemGrid.GestureRecognizers.Add(tapGesture);

            var thumbnail = new FFImageLoading.Forms.CachedImage {
                Margin = 3,
                WidthRequest = 64,
                HeightRequest = 64,
                Aspect = Aspect.AspectFill,
                Transformations = {
                    new FFImageLoading.Transformations.RoundedTransformation() {
                        Radius = 40
                    }
                }
            };
            thumbnail.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, "Thumbnail");
            Grid.SetColumn(thumbnail, 0);
            itemGrid.Children.Add(thumbnail);

            // A missing resource key or a value of the wrong type throws when a row is built.
            var videoIcon = new Label {
                FontSize = (double)Application.Current.Resources["MediumSize"],
                Style = (Style)Application.Current.Resources["VideoIconStyle"],
                TextColor = Color.White
            };
            // It shares column 0 with the thumbnail and is added after it, so it draws on top of
            // the image.
            Grid.SetColumn(videoIcon, 0);
            itemGrid.Children.Add(videoIcon);

            var description = new Label {
                FontSize = (double)Application.Current.Resources["MediumSize"],
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(description, 0);
            Grid.SetColumn(description, 1);
            description.SetBinding(Label.TextProperty, "Description");
            itemGrid.Children.Add(description);


            return itemGrid;
        });

    }
}
