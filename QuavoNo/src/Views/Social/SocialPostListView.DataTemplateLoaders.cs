/*
 * Builds the social post list's card views in code rather than XAML. The text card wraps an
 * avatar, name, date and body text inside ContentView, then a rounded PancakeView, then a Grid.
 * The image card builds a text card and puts a cached photo into that Grid's third row. All
 * bindings are by property name, so they resolve against each item's BindingContext.
 */
using QuavoNo.Controls.CSControls;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Social
{
    public partial class SocialPostListView : ContentPage
    {
        /// <summary>
        /// Each call to LoadDataTemplate builds a new, unshared view tree.
        /// </summary>
        private sealed class TextDataTemplateLoader
        {
            internal object[] parentValues;
            internal SocialPostListView root;

            /// <summary>
            /// The Grid has four auto-height rows: the header in row 0 and the body text in row 1.
            /// The image loader fills row 2, and nothing here uses row 3.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // The image loader casts this wrapper's Content back to PancakeView, so the
                // nesting order must stay as built here.
                ContentView content = new ContentView { };

                // The resource indexer throws if a key is missing, and the cast throws if the
                // stored value has another type.
                PancakeView container = new PancakeView
                {
                    BackgroundColor = (Color)Application.Current.Resources["WhiteColor"],
                    CornerRadius = 8,
                    Margin = new Thickness(16, 8),
                    Padding = new Thickness(0)
                };

                Grid grid = new Grid
                {
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) }
                    }
                };

                // The avatar and the name stack size to their content, and the star column takes
                // the remaining width.
                Grid headerGrid = new Grid
                {
                    ColumnDefinitions = {
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                    },
                    Padding = new Thickness(12)
                };

                // No column is set, so the avatar sits in column 0.
                InitialsOrImageControl InitialsControl = new InitialsOrImageControl
                {
                    HeightRequest = 40,
                    WidthRequest = 40,
                    ContentColor = (Color)Application.Current.Resources["GrayColor"]
                };
                InitialsControl.SetBinding(InitialsOrImageControl.IsImageProperty, "IsImage");
                InitialsControl.SetBinding(InitialsOrImageControl.TextProperty, "Initials");
                InitialsControl.SetBinding(InitialsOrImageControl.ImageUrlProperty, "ThumbImageUrl");
                headerGrid.Children.Add(InitialsControl);

                // CenterAndExpand centres the name and date against the 40-unit avatar.
                StackLayout stack = new StackLayout { Margin = new Thickness(12, 0, 0, 0), Spacing = 6, VerticalOptions = LayoutOptions.CenterAndExpand };
                Grid.SetColumn(stack, 1);

                Label nameLabel = new Label { FontSize = (double)Application.Current.Resources["MediumSize"] };
                nameLabel.SetBinding(Label.TextProperty, "FullName");
                stack.Children.Add(nameLabel);

                Label dateLabel = new Label { Opacity = .5, FontSize = (double)Application.Current.Resources["MidMediumSize"] };
                dateLabel.SetBinding(Label.TextProperty, "Date");
                stack.Children.Add(dateLabel);

                headerGrid.Children.Add(stack);
                // No row is set, so the header lands in row 0.
                grid.Children.Add(headerGrid);

                // The 12-unit horizontal padding lines the body text up with the header's padding.
                ClickableLabel TextLabel = new ClickableLabel { Padding = new Thickness(12, 6), FontFamily = (string)Application.Current.Resources["SourceSansProRegular"], TextColor = (Color)Application.Current.Resources["FlockTextColor"], LineHeight = 1.2, FontSize = (double)Application.Current.Resources["MidMediumSize"] };
                Grid.SetRow(TextLabel, 1);
                TextLabel.SetBinding(Label.TextProperty, "Text");
                grid.Children.Add(TextLabel);

                container.Content = grid;
                content.Content = container;

                return content;
            }
        }

        /// <summary>
        /// The text card with the post's photo added below the text.
        /// </summary>
        private sealed class ImageDataTemplateLoader
        {
            internal object[] parentValues;
            internal SocialPostListView root;

            /// <summary>
            /// Changing the text card's structure or row layout affects this card too.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var content = (ContentView)new TextDataTemplateLoader { parentValues = parentValues, root = root }.LoadDataTemplate();
                // The photo is cached on disk and decoded at reduced size, with a placeholder
                // shown until it loads.
                var image = new FFImageLoading.Forms.CachedImage
                {
                    Aspect = Aspect.AspectFill,
                    CacheType = FFImageLoading.Cache.CacheType.Disk,
                    DownsampleHeight = 400,
                    DownsampleToViewSize = true,
                    LoadingPlaceholder = "placeholder.png"
                };
                image.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, "LargeImageUrl");
                // The 12-unit margin matches the text padding, so the photo's edges line up with
                // the text.
                var frame = new PancakeView { Margin = new Thickness(12, 0), CornerRadius = 8, Content = image };
                // Row 2 puts the photo below the text. The next line casts back through
                // PancakeView to Grid, which relies on the text card's nesting.
                Grid.SetRow(frame, 2);
                ((Grid)((PancakeView)content.Content).Content).Children.Add(frame);
                return content;
            }
        }
    }
}
