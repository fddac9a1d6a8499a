/*
 * Builds the row template for a list of link items, where each row shows a rounded thumbnail with
 * an icon label layered over it and the item's description beside it. Tapping a row runs a command
 * found on the action bar's binding context, passing the tapped item. Sizes and styles come from
 * FindResource, which checks page resources before application resources.
 */
using System.ComponentModel;
using System.Reactive.Linq;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using QuavoNo.Helpers;
using QuavoNo.Models;
using Shiny;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Color = Xamarin.Forms.Color;
using Page = Xamarin.Forms.Page;

namespace QuavoNo.Views.Organizations
{
    public partial class OrganizationDetailsView : ContentPage
    {
        #region --Setup--
        
        protected override void OnParentSet()
        {
            base.OnParentSet();
        }
        
        #endregion

        #region --Templates--

        private DataTemplate CreateLinkItemTemplate()
        {
            // The factory runs once for each row created, so every row gets its own controls and
            // tap recognizer.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    ColumnSpacing = 16,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Star }
                    }
                };

                var tapGesture = new TapGestureRecognizer();
                // The source is actionBar because the row's own binding context is the item, which
                // does not expose this command.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.GotoWebViewPageCommand", source: actionBar));
                // The path "." passes the whole bound item as the command parameter.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                grid.GestureRecognizers.Add(tapGesture);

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
                grid.Children.Add(thumbnail);

                var iconLabel = new Label
                {
                    TextColor = Color.White,
                    FontSize = (double)FindResource("MediumSize")
                };
                // Shares column 0 with the thumbnail and is added after it, so it draws on top of
                // the image.
                Grid.SetColumn(iconLabel, 0);
                iconLabel.Style = (Style)FindResource("VideoIconStyle");
                grid.Children.Add(iconLabel);

                var descriptionLabel = new Label();
                Grid.SetRow(descriptionLabel, 0);
                Grid.SetColumn(descriptionLabel, 1);
                descriptionLabel.FontSize = (double)FindResource("MediumSize");
                descriptionLabel.SetBinding(Label.TextProperty, "Description");
                descriptionLabel.VerticalTextAlignment = TextAlignment.Center;
                grid.Children.Add(descriptionLabel);

                return grid;
            });
        }

        private object FindResource(string key)
        {
            // Page resources take precedence over application resources.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            // The application dictionary's indexer throws if neither dictionary has the key.
            return Xamarin.Forms.Application.Current.Resources[key];
        }

        #endregion

    }
}
