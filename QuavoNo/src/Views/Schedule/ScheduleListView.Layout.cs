/*
 * Builds the schedule list page in code: a header of icon buttons and titles, a search bar, a
 * filter summary row, and a rounded panel with a horizontal date strip above the session list.
 * Controls bind to the page's binding context by property name.
 */
using System;
using Xamarin.Forms;
using QuavoNo.Behaviors;
using QuavoNo.Controls.XamlControls;
using QuavoNo.Helpers.GrialHelpers;

namespace QuavoNo.Views.Schedule {
    public partial class ScheduleListView : ContentPage {
        private Grid Grid;
        /// <summary>
        /// Holds the two-row header grid. The name scope registering topLabel and bottomLabel is
        /// attached here.
        /// </summary>
        private Grid actionBar;
        private Grid ActionBar;
        private Label topLabel, messageLabel, bottomLabel;
        private Xamarin.Forms.PancakeView.PancakeView mainGrid;
        private ScrollView ScrollView;
        private CollectionView collectionView;

        private void InitializeComponent() {
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            Style = (Style)GetStaticResource("ContentPageStyle");

            var rootGrid = new Grid {
                RowDefinitions = {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };
            rootGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "PrimaryColor");
            Grid = rootGrid;

            var headerGrid = new Grid {
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions = {
                    new RowDefinition { Height = new GridLength(60) },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            actionBar = headerGrid;

            var actionGrid = new Grid {
                Padding = new Thickness(0, 8, 16, 0),
                ColumnDefinitions = {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(40) },
                    new ColumnDefinition { Width = new GridLength(40) },
                    new ColumnDefinition { Width = new GridLength(40) }
                }
            };
            ActionBar = actionGrid;

            var backButton = new Button {
                WidthRequest = 45,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Start,
                FontSize = (double)GetStaticResource("ExtraBigSize"),
                ImageSource = new FontImageSource {
                    Color = (Color)GetStaticResource("WhiteColor"),
                    Glyph = "\uF3D2",
                    FontFamily = (string)GetStaticResource("IonIcons")
                }
            };
            backButton.SetBinding(Button.CommandProperty, "GoBackCommand");
            actionGrid.Children.Add(backButton);

            topLabel = new Label {
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 1,
                Opacity = 0,
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = (string)GetStaticResource("SourceSansProBold"),
                TextColor = Color.White,
                FontSize = (double)GetStaticResource("BigSize")
            };
            Grid.SetColumn(topLabel, 1);
            topLabel.SetBinding(Label.TextProperty, "PageTitle");
            actionGrid.Children.Add(topLabel);

            var subscribedGrid = new Grid();
            Grid.SetColumn(subscribedGrid, 3);

            var subscribedLabel = new Label {
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                FontFamily = (string)GetStaticResource("MaterialIcon"),
                Text = "\uF0C3",
                TextColor = Color.White,
                FontSize = (double)GetStaticResource("BigSize")
            };
            AddTapCommand(subscribedLabel, "ShowSubscribedSchedulesCommand");
            subscribedGrid.Children.Add(subscribedLabel);

            var sessionsBadge = new BoxView {
                HeightRequest = 10,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Margin = new Thickness(0, -12, 0, 0),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 10,
                CornerRadius = new CornerRadius(5),
                Color = (Color)GetStaticResource("PushNotificationColor")
            };
            sessionsBadge.SetBinding(VisualElement.IsVisibleProperty, "HasUserSessions");
            subscribedGrid.Children.Add(sessionsBadge);
            actionGrid.Children.Add(subscribedGrid);

            messageLabel = new Label {
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                FontFamily = (string)GetStaticResource("MaterialIcon"),
                TextColor = Color.White,
                FontSize = (double)GetStaticResource("BigSize"),
                Text = "\uF1F0"
            };
            Grid.SetColumn(messageLabel, 2);
            messageLabel.SetBinding(VisualElement.IsVisibleProperty, "ShowMessageIcon", BindingMode.TwoWay);
            AddTapCommand(messageLabel, "GotoMessagesViewCommand");
            actionGrid.Children.Add(messageLabel);

            var notificationsLabel = new Label {
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                FontFamily = (string)GetStaticResource("MaterialIcon"),
                TextColor = Color.White,
                FontSize = (double)GetStaticResource("BigSize"),
                Text = "\uF09C"
            };
            Grid.SetColumn(notificationsLabel, 4);
            AddTapCommand(notificationsLabel, "GotoNotificationsViewCommand");
            actionGrid.Children.Add(notificationsLabel);

            headerGrid.Children.Add(actionGrid);

            bottomLabel = new Label {
                Margin = new Thickness(16, 0),
                TextColor = Color.White,
                FontFamily = (string)GetStaticResource("SourceSansProBold"),
                FontSize = (double)GetStaticResource("BiggerSize")
            };
            Grid.SetRow(bottomLabel, 1);
            bottomLabel.SetBinding(Label.TextProperty, "PageTitle");
            headerGrid.Children.Add(bottomLabel);

            rootGrid.Children.Add(headerGrid);
            Xamarin.Forms.Internals.INameScope nameScope = new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(actionBar, nameScope);
            nameScope.RegisterName("topLabel", topLabel);
            nameScope.RegisterName("bottomLabel", bottomLabel);

            var searchBar = new TopHeaderWithSearchBar();
            Grid.SetRow(searchBar, 1);
            searchBar.SetValue(TopHeaderWithSearchBar.FilterVisibilityProperty, true);
            rootGrid.Children.Add(searchBar);

            var filterGrid = new Grid {
                Margin = new Thickness(16, 0),
                Padding = new Thickness(0, 3),
                ColumnDefinitions = {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetRow(filterGrid, 2);
            filterGrid.SetBinding(VisualElement.IsVisibleProperty, "FilterApplied");

            var filterCountLabel = new Label {
                TextColor = (Color)GetStaticResource("WhiteColor"),
                Opacity = 0.65,
                FontSize = (double)GetStaticResource("MidMediumSize")
            };
            filterCountLabel.SetBinding(Label.TextProperty, "FilterCount", stringFormat: "Filters applied: {0} results");
            filterGrid.Children.Add(filterCountLabel);

            var clearFilterLabel = new Label {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                TextColor = (Color)GetStaticResource("WhiteColor"),
                Text = "X  Clear",
                Opacity = 0.65,
                FontSize = (double)GetStaticResource("MidMediumSize")
            };
            Grid.SetColumn(clearFilterLabel, 1);
            AddTapCommand(clearFilterLabel, "ClearAllFilterCommand");
            filterGrid.Children.Add(clearFilterLabel);

            rootGrid.Children.Add(filterGrid);

            mainGrid = new Xamarin.Forms.PancakeView.PancakeView {
                BackgroundColor = (Color)GetStaticResource("GrayColor"),
                Padding = new Thickness(0, 0, 0, 0),
                CornerRadius = new CornerRadius(40, 0, 0, 0)
            };
            Grid.SetRow(mainGrid, 3);

            var contentGrid = new Grid {
                RowDefinitions = {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            ScrollView = new ScrollView {
                Orientation = ScrollOrientation.Horizontal,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never
            };

            var datesView = new QuavoNo.Controls.CSControls.ItemsView();
            datesView.SetValue(StackLayout.SpacingProperty, 12d);
            datesView.Margin = new Thickness(16, 12);
            datesView.SetBinding(QuavoNo.Controls.CSControls.ItemsView.ItemsSourceProperty, "Dates");
            datesView.HorizontalOptions = LayoutOptions.StartAndExpand;
            datesView.SetBinding(QuavoNo.Controls.CSControls.ItemsView.SelectedItemProperty, "SelectedDate", BindingMode.TwoWay);
            datesView.SetValue(QuavoNo.Controls.CSControls.ItemsView.ItemTemplateProperty, new DataTemplate(CreateDateTemplate));

            var dateSelectedBehavior = new EventToCommandBehavior();
            dateSelectedBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "SelectedItemChanged");
            dateSelectedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("BindingContext.ChangeDateSelectedCommand", source: ScrollView));
            dateSelectedBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding("BindingContext.SelectedDate", source: ScrollView));
            datesView.Behaviors.Add(dateSelectedBehavior);

            ScrollView.Content = datesView;
            contentGrid.Children.Add(ScrollView);

            var schedulesGrid = new Grid();
            Grid.SetRow(schedulesGrid, 1);
            schedulesGrid.SetBinding(QuavoNo.Controls.CSControls.LoadingLayout.IsEmptyProperty, "ShowNoResults");
            schedulesGrid.SetBinding(QuavoNo.Controls.CSControls.LoadingLayout.IsLoadingProperty, "IsBusy", BindingMode.TwoWay);
            schedulesGrid.SetValue(QuavoNo.Controls.CSControls.LoadingLayout.EmptyTemplateProperty, CreateEmptyTemplate());
            schedulesGrid.SetValue(QuavoNo.Controls.CSControls.LoadingLayout.LoadingTemplateProperty, CreateLoadingTemplate());

            collectionView = new CollectionView {
                BackgroundColor = Color.Transparent,
                SelectionMode = SelectionMode.Single,
                ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems,
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical),
                ItemTemplate = new DataTemplate(CreateScheduleTemplate)
            };
            collectionView.SetBinding(ItemsView.ItemsSourceProperty, "Schedules");
            collectionView.SetBinding(ItemTappedCommandCollectionView.ItemTappedCommandProperty, "GotoDetailsViewCommand");
            schedulesGrid.Children.Add(collectionView);

            contentGrid.Children.Add(schedulesGrid);
            mainGrid.Content = contentGrid;
            rootGrid.Children.Add(mainGrid);

            Content = rootGrid;
        }

        private object CreateDateTemplate() => CreateDateItemTemplate().CreateContent();

        private object CreateScheduleTemplate() => CreateSessionTemplate().CreateContent();

        /// <summary>
        /// The command path resolves against the view's binding context, so it names a command on
        /// that context.
        /// </summary>
        private static void AddTapCommand(View view, string commandPath) {
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
            view.GestureRecognizers.Add(tap);
        }

        /// <summary>
        /// Reads only the application-wide resource dictionary, not the page's own resources.
        /// </summary>
        private static object GetStaticResource(string key) {
            return Application.Current.Resources[key];
        }
    }
}
