/*
 * Builds the create-meeting page in code: an action bar above a rounded panel showing either a
 * loading view, chosen by the bound State, or a form with two-way-bound fields.
 */
using System.Collections.Generic;
using QuavoNo.Controls;
using QuavoNo.Converters;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.StateSquid;
using iOSSpecific = Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace QuavoNo.Views.Meeting
{
    public partial class CreateMeetingView : ContentPage
    {
        private Grid mainGrid;
        private ActionBarControl actionBar;
        private PancakeView mainView;
        /// <summary>
        /// Kept as fields because the Next button's multi-trigger reads their Text.Length; it
        /// enables the button and sets full opacity when all three converted conditions equal
        /// "true".
        /// </summary>
        private RoundedEntry title, venue;
        private Editor description;

        private void InitializeComponent()
        {
            mainGrid = new Grid();
            actionBar = new ActionBarControl();
            mainView = new PancakeView();
            title = new RoundedEntry();
            venue = new RoundedEntry();
            description = new Editor();

            Resources.Add("dataHasBeenEntered", new MultiTriggerConverter());
            SetValue(iOSSpecific.Page.UseSafeAreaProperty, true);
            Style = (Style) Application.Current.Resources["ContentPageStyle"];

            mainGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "PrimaryColor");
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            Grid.SetRow(actionBar, 0);
            mainGrid.Children.Add(actionBar);

            Grid.SetRow(mainView, 1);
            this.mainView.BackgroundColor = (Color) Application.Current.Resources["GrayColor"];
            mainView.Padding = new Thickness(6, 6, 6, 6);
            mainView.CornerRadius = (CornerRadius) new CornerRadiusTypeConverter().ConvertFromInvariantString("40,0,0,0");

            var stateGrid = new Grid();
            stateGrid.SetBinding(StateLayout.CurrentStateProperty, new Binding("State"));
            var loadingStateView = new StateView();
            loadingStateView.StateKey = State.Loading;
            loadingStateView.Content = new Grid
            {
                Children=
                {
                    new ActivityIndicator
                    {
                        IsRunning = true,
                    },
                    new Label
                    {
                        Text = "Please wait..",
                        HorizontalTextAlignment = (TextAlignment) new TextAlignmentConverter().ConvertFromInvariantString("Center")
                    }
                }
            };
            ((ICollection<StateView>) stateGrid.GetValue(StateLayout.StateViewsProperty)).Add(loadingStateView);

            var halfOpacityStyle = (Style)Application.Current.Resources["HalfOpacityStyle"];
            var littleSize = (double) Application.Current.Resources["LittleSize"];
            var materialIcon = (string)Application.Current.Resources["MaterialIcon"];
            var largerSize = (double) Application.Current.Resources["LargerSize"];
            var sourceSansProRegular = (string) Application.Current.Resources["SourceSansProRegular"];
            var midMediumSize = (double) Application.Current.Resources["MidMediumSize"];
            var borderColor = new Color(0.12156862765550613, 0.12941177189350128, 0.1921568661928177, 0.20000000298023224);

            var scrollView = new ScrollView();
            var scrollLayout = new StackLayout
            {
                Spacing = 12
            };
            var actualView = new PancakeView
            {
                BackgroundColor = Color.White,
                Padding = new Thickness(16),
                Margin = new Thickness(0, 0, 0, 0),
                CornerRadius = new CornerRadius(8)
            };
            var mainLayout = new StackLayout
            {
                Spacing = 16
            };

                var titleStackLayout = new StackLayout
                {
                    Spacing = 6,
                    Margin = new Thickness(6, 0, 0, 0)
                };
                    var titleLabel = new Label
                    {
                        Style = halfOpacityStyle,
                        Text = "Title *",
                        FontSize = littleSize,
                        FormattedText = new FormattedString
                        {
                            Spans = { new Span {Text = "Title "}, new Span {Text = "*", TextColor = Color.Red}}
                        }
                    };
                    titleStackLayout.Children.Add(titleLabel);
                    title.Placeholder = "Name your meeting";
                    title.SetBinding(Entry.TextProperty, new Binding("MeetingTitle.Value", BindingMode.TwoWay));
                    titleStackLayout.Children.Add(title);
                mainLayout.Children.Add(titleStackLayout);

                var whenStackLayout = new StackLayout
                {
                    Spacing = 6
                };
                    var whenLabel = new Label
                    {
                        Margin = new Thickness(6, 0, 0, 0),
                        Style = halfOpacityStyle,
                        Text = "When",
                        FontSize = littleSize,
                        FormattedText = new FormattedString
                        {
                            Spans = { new Span {Text = "When "}, new Span {Text = "*", TextColor = Color.Red}}
                        }
                    };
                    whenStackLayout.Children.Add(whenLabel);
                    var whenPancakeView = new PancakeView
                    {
                        HeightRequest = 40,
                        Margin = new Thickness(6),
                        Padding = new Thickness(6, 0),
                        CornerRadius = new CornerRadius(8),
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        Border = new Border { Thickness = 1, Color = borderColor }
                    };
                    var whenLayout = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    };
                    var whenIconLabel = new Label
                    {
                        FontFamily = materialIcon,
                        VerticalTextAlignment = (TextAlignment) new TextAlignmentConverter().ConvertFromInvariantString("Center"),
                        Text = "\uF0EE",
                        FontSize = largerSize
                    };
                    whenLayout.Children.Add(whenIconLabel);
                    var startDatePicker = new BorderlessDatePicker
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Format = "ddd, dd MMM yyyy", BackgroundColor = Color.Transparent,
                        FontSize = midMediumSize,
                        FontFamily = sourceSansProRegular
                    };
                    startDatePicker.SetBinding(DatePicker.DateProperty, new Binding("When.Value", mode: BindingMode.TwoWay));
                    startDatePicker.SetBinding(DatePicker.MinimumDateProperty, new Binding("MinimumDate"));
                    whenLayout.Children.Add(startDatePicker);
                    whenPancakeView.Content = whenLayout;
                    whenStackLayout.Children.Add(whenPancakeView);
                mainLayout.Children.Add(whenStackLayout);

                var startTimeStackLayout = new StackLayout
                {
                    Spacing = 6
                };
                    var fromLabel = new Label
                    {
                        Margin = new Thickness(6, 0, 0, 0),
                        Style = halfOpacityStyle,
                        Text = "From *",
                        FontSize = littleSize,
                        FormattedText = new FormattedString
                        {
                            Spans = { new Span {Text = "From "}, new Span {Text = "*", TextColor = Color.Red}}
                        }
                    };
                    startTimeStackLayout.Children.Add(fromLabel);
                    var startPancakeView = new PancakeView
                    {
                        HeightRequest = 40,
                        Margin = new Thickness(6),
                        Padding = new Thickness(6, 0),
                        CornerRadius = new CornerRadius(8),
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        Border = new Border { Thickness = 1, Color = borderColor }
                    };
                    var startLayout = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    };
                    var startIconLabel = new Label
                    {
                        FontFamily = materialIcon,
                        VerticalTextAlignment = (TextAlignment) new TextAlignmentConverter().ConvertFromInvariantString("Center"),
                        Text = "\uF0EE",
                        FontSize = largerSize
                    };
                    startLayout.Children.Add(startIconLabel);
                    var startTimePicker = new BorderlessTimePicker
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Format = "HH:mm", BackgroundColor = Color.Transparent,
                        FontSize = midMediumSize,
                        FontFamily = sourceSansProRegular
                    };
                    startTimePicker.SetBinding(TimePicker.TimeProperty, new Binding("Start.Value", mode: BindingMode.TwoWay));
                    startLayout.Children.Add(startTimePicker);
                    startPancakeView.Content = startLayout;
                    startTimeStackLayout.Children.Add(startPancakeView);
                mainLayout.Children.Add(startTimeStackLayout);

                var endTimeStackLayout = new StackLayout
                {
                    Spacing = 6
                };
                    var toLabel = new Label
                    {
                        Margin = new Thickness(6, 0, 0, 0),
                        Style = halfOpacityStyle,
                        Text = "To *",
                        FontSize = littleSize,
                        FormattedText = new FormattedString
                        {
                            Spans = { new Span {Text = "To "}, new Span {Text = "*", TextColor = Color.Red}}
                        }
                    };
                    endTimeStackLayout.Children.Add(toLabel);
                    var endPancakeView = new PancakeView
                    {
                        HeightRequest = 40,
                        Margin = new Thickness(6),
                        Padding = new Thickness(6, 0),
                        CornerRadius = new CornerRadius(8),
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        Border = new Border { Thickness = 1, Color = borderColor }
                    };
                    var endLayout = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    };
                    var endIconLabel = new Label
                    {
                        FontFamily = materialIcon,
                        VerticalTextAlignment = (TextAlignment) new TextAlignmentConverter().ConvertFromInvariantString("Center"),
                        Text = "\uF0EE",
                        FontSize = largerSize
                    };
                    endLayout.Children.Add(endIconLabel);
                    var endTimePicker = new BorderlessTimePicker
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Format = "HH:mm", BackgroundColor = Color.Transparent,
                        FontSize = midMediumSize,
                        FontFamily = sourceSansProRegular
                    };
                    endTimePicker.SetBinding(TimePicker.TimeProperty, new Binding("End.Value", mode: BindingMode.TwoWay));
                    endLayout.Children.Add(endTimePicker);
                    endPancakeView.Content = endLayout;
                    endTimeStackLayout.Children.Add(endPancakeView);
                mainLayout.Children.Add(endTimeStackLayout);

                var venueDescriptionStackLayout = new StackLayout
                {
                    Spacing = 6,
                    Margin = new Thickness(6, 0, 0, 0)
                };
                    var venueLabel = new Label
                    {
                        Style = halfOpacityStyle,
                        Text = "Venue *",
                        FontSize = littleSize,
                        FormattedText = new FormattedString
                        {
                            Spans = { new Span {Text = "Venue "}, new Span {Text = "*", TextColor = Color.Red}}
                        }
                    };
                    venueDescriptionStackLayout.Children.Add(venueLabel);
                    venue.Placeholder = "Where is the meeting happening?";
                    venue.SetBinding(Entry.TextProperty, new Binding("Venue.Value", BindingMode.TwoWay));
                    venueDescriptionStackLayout.Children.Add(venue);
                mainLayout.Children.Add(venueDescriptionStackLayout);

                var descriptionStackLayout = new StackLayout
                {
                    Spacing = 6,
                    Margin = new Thickness(6, 0, 0, 0)
                };
                    var descriptionLabel = new Label
                    {
                        Style = halfOpacityStyle,
                        Text = "Description *",
                        FontSize = littleSize,
                        FormattedText = new FormattedString
                        {
                            Spans = { new Span {Text = "Description "}, new Span {Text = "*", TextColor = Color.Red}}
                        }
                    };
                    descriptionStackLayout.Children.Add(descriptionLabel);
                    description.SetBinding(Editor.TextProperty, new Binding("Description.Value", BindingMode.TwoWay));
                    description.FontSize = midMediumSize;
                    description.FontFamily = sourceSansProRegular;
                    description.HeightRequest = 100;
                    description.Placeholder = "Provide a description for your meeting";
                    descriptionStackLayout.Children.Add(description);
                mainLayout.Children.Add(descriptionStackLayout);

                var nextButton = new Button();
                    nextButton.SetBinding(Button.CommandProperty, new Binding("GoNextCommand"));
                    nextButton.Text = "Next";
                    nextButton.IsEnabled = false;
                    nextButton.Opacity = 0.3;
                    nextButton.BackgroundColor = (Color) Application.Current.Resources["PrimaryColor"];
                    nextButton.Triggers.Add(new MultiTrigger(typeof(Button))
                    {
                        Conditions = {
                            new BindingCondition()
                            {
                                Binding = new Binding("Text.Length", converter: (MultiTriggerConverter)Resources["dataHasBeenEntered"], source: title),
                                Value = "true"
                            },
                            new BindingCondition()
                            {
                                Binding = new Binding("Text.Length", converter: (MultiTriggerConverter)Resources["dataHasBeenEntered"], source: venue),
                                Value = "true"
                            },
                            new BindingCondition()
                            {
                                Binding = new Binding("Text.Length", converter: (MultiTriggerConverter)Resources["dataHasBeenEntered"], source: description),
                                Value = "true"
                            }
                        },
                        Setters = {
                            new Setter () { Property = VisualElement.IsEnabledProperty, Value = true },
                            new Setter () { Property = VisualElement.OpacityProperty, Value = 1d },
                        }
                    }); 
                    mainLayout.Children.Add(nextButton);

                actualView.Content = mainLayout;
            scrollLayout.Children.Add(actualView);
            scrollView.Content = scrollLayout;
            stateGrid.Children.Add(scrollView);
            mainView.Content = stateGrid;
            mainGrid.Children.Add(mainView);
            Content = mainGrid;
        }
    }
}
