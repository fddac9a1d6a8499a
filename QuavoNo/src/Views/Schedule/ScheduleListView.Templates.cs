/*
 * Builds the schedule page's data templates in code: date chips, an empty-state view, a loading
 * spinner and session rows. Each template's factory runs once per created view, so resource
 * lookups happen at that time, checking the page's resources before the application's. Session
 * rows pass themselves as the command parameter to a bookmark command found through the element
 * referenced by Grid.
 */
using FFImageLoading.Forms;
using QuavoNo.Controls.XamlControls;
using QuavoNo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Schedule
{
    public partial class ScheduleListView : ContentPage
    {
        private object FindResource(string key)
        {
            // Page-level resources win. A key missing here falls through to the application
            // dictionary.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        private DataTemplate CreateDateItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var dateLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = (double)FindResource("MediumSize")
                };
                // Selected drives both this text colour and the chip background below through
                // paired converters, so the two change together.
                dateLabel.SetBinding(Label.TextColorProperty, new Binding("Selected", converter: (IValueConverter)FindResource("BoolToSelectedTextColorConverter")));
                // Renders a day and abbreviated month, such as 05 Mar, using the current culture.
                dateLabel.SetBinding(Label.TextProperty, new Binding("Date", stringFormat: "{0:dd MMM}"));

                var chip = new PancakeView
                {
                    Padding = new Thickness(12, 5),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    CornerRadius = 17,
                    Border = new Border
                    {
                        Color = Color.FromHex("#331F2131"),
                        Thickness = 1
                    },
                    Content = dateLabel
                };
                chip.SetBinding(VisualElement.BackgroundColorProperty, new Binding("Selected", converter: (IValueConverter)FindResource("BoolToSelectedColorConverter")));
                return chip;
            });
        }

        private DataTemplate CreateEmptyTemplate()
        {
            return new DataTemplate(() =>
            {
                var emptyState = new EmptyStateControl();
                // The image is a fixed value, while only the text comes from the binding context's
                // GridName.
                emptyState.SetValue(EmptyStateControl.ImageSourceProperty, "QuavoNo.Images.Event Info.png");
                emptyState.SetBinding(EmptyStateControl.TextProperty, new Binding("GridName"));
                return emptyState;
            });
        }

        private DataTemplate CreateLoadingTemplate()
        {
            // There are no bindings, so the indicator spins for as long as this template is shown.
            return new DataTemplate(() => new Grid
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Children =
                {
                    new ActivityIndicator { IsRunning = true }
                }
            });
        }

        private DataTemplate CreateSessionTemplate()
        {
            return new DataTemplate(() =>
            {
                var session = new SessionDataTemplate();
                // The "." path passes the whole session item, so the command knows which session
                // to bookmark.
                session.SetBinding(SessionDataTemplate.CommandParameterProperty, new Binding("."));
                // A row's binding context is its session, so the source is redirected to Grid to
                // reach the page-level BookmarkCommand.
                session.SetBinding(SessionDataTemplate.CommandProperty, new Binding("BindingContext.BookmarkCommand", source: Grid));
                return session;
            });
        }
    }
}
