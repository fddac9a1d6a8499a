/*
 * Builds the row template for a list of web links, where each item becomes a two-column grid with
 * a faded icon and its bound Name. Tapping a row sends that item to the page's web-view command.
 * Styling comes through GetResource, which checks the page's resources first.
 */
using QuavoNo.Models;
using SkiaSharp;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Organizations
{
    public partial class OrganizationDetailsView : ContentPage
    {
        private DataTemplate CreateWebLinkTemplate()
        {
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
                // The command comes from the actionBar element's BindingContext, because each
                // row's own BindingContext is the link item, which is also what "." passes as the
                // parameter.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.GotoWebViewPageCommand", source: FindByName("actionBar")));
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                grid.GestureRecognizers.Add(tapGesture);

                var iconLabel = new Label
                {
                    Opacity = 0.35,
                    FontFamily = (string)GetResource("FontAwesomeFont"),
                    FontSize = (double)GetResource("BigSize"),
                    HorizontalTextAlignment = TextAlignment.Start,
                    Margin = new Thickness(12),
                    Text = "\uF1C1"
                };
                // No column is set, so the icon stays in the auto-width column 0.
                grid.Children.Add(iconLabel);

                var nameLabel = new Label
                {
                    FontSize = (double)GetResource("MediumSize"),
                    TextColor = Color.FromRgb(55, 78, 255),
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Margin = new Thickness(12)
                };
                Grid.SetColumn(nameLabel, 1);
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
                grid.Children.Add(nameLabel);

                return grid;
            });
        }

        /// <summary>
        /// A page resource hides an application resource with the same key. A key missing from both
        /// makes the application indexer throw, and callers cast directly, so a wrong-typed value
        /// throws too.
        /// </summary>
        private object GetResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
