/*
 * Builds in code the item templates for a speaker's social links and date chips. A social link is
 * a rounded, tappable icon whose tap runs the action bar's deep link command. A date chip is a
 * bordered pill whose background, text colour and text follow the item's Selected and Date values.
 * Converters and sizes are looked up through FindResource, which checks the page's resources
 * before the application's.
 */
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;

namespace QuavoNo.Views.Speakers
{
    public partial class SpeakersDetailsView : ContentPage
    {
        private object CreateSocialLinkTemplate()
        {
            var icon = new CachedImage
            {
                WidthRequest = 35,
                Margin = new Thickness(6),
                HeightRequest = 35
            };
            icon.SetBinding(CachedImage.SourceProperty, "Icon");
            icon.Transformations.Add(new RoundedTransformation { Radius = 40 });

            var tap = new TapGestureRecognizer();
            // The command comes from actionBar's BindingContext rather than the item's, and the
            // "." path passes the whole bound item as the parameter.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.DeepLinkCommand", source: actionBar));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            icon.GestureRecognizers.Add(tap);

            return icon;
        }

        private object CreateDateTemplate()
        {
            var chip = new PancakeView
            {
                Padding = new Thickness(12, 5),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                CornerRadius = 17,
                Border = new Border { Color = Color.FromRgba(31, 33, 49, 51), Thickness = 1 }
            };
            // The casts run when the template is built, so a missing or wrongly typed resource
            // fails there.
            chip.SetBinding(VisualElement.BackgroundColorProperty,
                new Binding("Selected", converter: (IValueConverter)FindResource("BoolToSelectedColorConverter")));

            var dateLabel = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = (double)FindResource("MediumSize"),
                HorizontalTextAlignment = TextAlignment.Center
            };
            dateLabel.SetBinding(Label.TextColorProperty,
                new Binding("Selected", converter: (IValueConverter)FindResource("BoolToSelectedTextColorConverter")));
            // Shows a two-digit day and abbreviated month name in the current culture.
            dateLabel.SetBinding(Label.TextProperty, new Binding("Date", stringFormat: "{0:dd MMM}"));

            chip.Content = dateLabel;
            return chip;
        }

        private object FindResource(string key)
        {
            // Page resources take precedence; if neither dictionary has the key, the application
            // indexer throws.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
