/*
 * Builds, in code, the row template for an attendee list. Each row is a two-column grid with an
 * avatar control (initials or an image) on the left and a stack of name and description labels on
 * the right. Tapping a row passes the row's item to the page view model's speaker-details command.
 * Resource keys read through Application.Current.Resources must exist when a row is created, or
 * the indexer lookup throws.
 */
using QuavoNo.Controls.CSControls;
using Xamarin.Forms;

namespace QuavoNo.Views.Meeting
{
    public partial class MeetingsDetailsView : ContentPage
    {
        /// <summary>
        /// Returns a template rather than a view, so each list row gets its own view tree from the
        /// factory below.
        /// </summary>
        public DataTemplate LoadDataTemplate()
        {
            // The factory runs once per row, so every control and the tap recognizer are created
            // fresh for each attendee item.
            return new DataTemplate(() =>
            {
                var tapGesture = new TapGestureRecognizer();
                // The "." path binds the whole attendee item, not one of its properties, as the
                // command parameter.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                // The command is bound against the page's own mainGrid field, not the local row
                // grid declared below, so it resolves to the page view model's command while the
                // parameter stays the row's attendee item.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.GotoSpeakerDetailsCommand", source: this.mainGrid));

                // Column 0 is Auto-sized to fit the 48-unit avatar, and column 1 is Star-sized to
                // take whatever width remains.
                var mainGrid = new Grid
                {
                    Padding = new Thickness(0, 6),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    GestureRecognizers =
                    {
                        tapGesture
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) },
                        new ColumnDefinition { Width = new GridLength(1, (GridUnitType.Star)) },
                    }
                };
                // The font size is read from the resources once, when the row is built, so later
                // changes to that resource do not reach existing rows.
                var image = new InitialsOrImageControl
                {
                    Margin = new Thickness(3),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    LabelFontSize = (double)Application.Current.Resources["MidMediumSize"],
                    StyleId = "InitialsOrImageControl",
                    HeightRequest = 48,
                    WidthRequest = 48,
                };
                Grid.SetColumn(image, 0);
                image.SetBinding(InitialsOrImageControl.IsImageProperty, new Binding("IsImage"));
                image.SetBinding(InitialsOrImageControl.TextProperty, new Binding("Initials"));
                // Every avatar shares the same transition name, and the per-item IdAnimation group
                // binding below is what tells one row's image from another's.
                image.SetValue(Plugin.SharedTransitions.Transition.NameProperty, "imageTransition");
                image.SetBinding(Plugin.SharedTransitions.Transition.GroupProperty, new Binding("IdAnimation"));
                image.SetBinding(InitialsOrImageControl.ImageUrlProperty, new Binding("LargeImageUrl"));
                // A dynamic resource, unlike the font sizes, keeps following the "GrayColor" entry
                // if it is replaced later.
                image.SetDynamicResource(InitialsOrImageControl.ContentColorProperty, "GrayColor");
                mainGrid.Children.Add(image);

                var nameLabel = new Label
                {
                    FontSize = (double)Application.Current.Resources["MediumSize"],
                    VerticalTextAlignment = TextAlignment.Center
                };
                nameLabel.SetBinding(Label.TextProperty, new Binding("FullName"));

                var descriptionLabel = new Label
                {
                    FontSize = (double)Application.Current.Resources["MidMediumSize"],
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Style = (Style)Application.Current.Resources["HalfOpacityStyle"],
                    VerticalTextAlignment = TextAlignment.Center
                };
                descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description", BindingMode.TwoWay));
                // When ShowJobTitle is false, the description label is hidden and only the name
                // shows.
                descriptionLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowJobTitle"));
                descriptionLabel.SetBinding(Label.TextColorProperty, new Binding("Color", BindingMode.TwoWay));

                var textStack = new StackLayout
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Children =
                    {
                        nameLabel,
                        descriptionLabel
                    }
                };
                Grid.SetRow(textStack, 0);
                // Row 0 is the grid's only row, and column 1 places the text beside the avatar.
                Grid.SetColumn(textStack, 1);
                mainGrid.Children.Add(textStack);
                // The grid is the root view handed back for each row.
                return mainGrid;
            });
        }

    }
}
