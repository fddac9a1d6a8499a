/*
 * Builds the social feed page in code. A state layout bound to "State" shows a spinner, an empty
 * message or the post list, whose item templates come from a selector. Below sits a message editor
 * whose send icon changes once text is entered, plus a gallery button.
 */
using QuavoNo.Behaviors;
using QuavoNo.Controls;
using QuavoNo.Controls.CSControls;
using QuavoNo.Controls.XamlControls;
using QuavoNo.Converters;
using QuavoNo.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.StateSquid;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Social {
    // Parent Screen: Social Feed
    // Title: Social Post List Screen
    public partial class SocialPostListView : ContentPage {
        #region Properties

        private string attachedImagePath = null;

        private ActionBarControl actionBar;
        private PancakeView mainGrid;
        private CollectionView CollectionView;
        private BorderlessEditor borderlessEntry;
        #endregion

        /// <summary>
        /// Reads the application-wide resources, not the page's own dictionary; the cast fails if
        /// the stored value has a different type.
        /// </summary>
        private static T GetResource<T>(string key) {
            return (T)Application.Current.Resources[key];
        }

        private void InitializeComponent() {
            // Page resources
            var resources = new ResourceDictionary();

            var imageTemplateLoader = new ImageDataTemplateLoader();
            var imageDataTemplate = new DataTemplate(imageTemplateLoader.LoadDataTemplate);
            imageTemplateLoader.parentValues = new object[] { imageDataTemplate, resources, this };
            imageTemplateLoader.root = this;
            resources.Add("ImageDataTemplate", imageDataTemplate);

            var textTemplateLoader = new TextDataTemplateLoader();
            var textDataTemplate = new DataTemplate(textTemplateLoader.LoadDataTemplate);
            textTemplateLoader.parentValues = new object[] { textDataTemplate, resources, this };
            textTemplateLoader.root = this;
            resources.Add("TextDataTemplate", textDataTemplate);

            var postTemplateSelector = new SocialPostDataTemplateSelector {
                ImageDataTemplate = imageDataTemplate,
                TextDataTemplate = textDataTemplate
            };
            resources.Add("SocialPostDataTemplateSelector", postTemplateSelector);

            var dataHasBeenEntered = new MultiTriggerConverter();
            resources.Add("dataHasBeenEntered", dataHasBeenEntered);

            Resources = resources;
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            Style = GetResource<Style>("ContentPageStyle");

            // Main area: action bar and feed
            var contentGrid = new Grid();
            contentGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "PrimaryColor");
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            actionBar = new ActionBarControl { StyleId = "actionBar" };
            contentGrid.Children.Add(actionBar);

            mainGrid = new PancakeView {
                StyleId = "mainGrid",
                BackgroundColor = GetResource<Color>("GrayColor"),
                Padding = new Thickness(0, 0, 0, 0),
                CornerRadius = new CornerRadius(40, 0, 0, 0)
            };
            Grid.SetRow(mainGrid, 1);

            var stateGrid = new Grid();
            stateGrid.SetBinding(StateLayout.CurrentStateProperty, "State");

            var loadingGrid = new Grid();
            loadingGrid.Children.Add(new ActivityIndicator { IsRunning = true });
            var loadingState = new StateView { StateKey = State.Loading, Content = loadingGrid };
            StateLayout.GetStateViews(stateGrid).Add(loadingState);

            var emptyGrid = new Grid();
            emptyGrid.Children.Add(new EmptyStateControl {
                ImageSource = "QuavoNo.Images.social feed.png",
                Text = "No one posted yet. Be the first!"
            });
            var emptyState = new StateView { StateKey = State.Empty, Content = emptyGrid };
            StateLayout.GetStateViews(stateGrid).Add(emptyState);

            CollectionView = new CollectionView {
                StyleId = "CollectionView",
                ItemTemplate = postTemplateSelector,
                SelectionMode = SelectionMode.Single,
                ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems,
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical) {
                    SnapPointsAlignment = SnapPointsAlignment.Start
                }
            };
            CollectionView.SetBinding(ItemTappedCommandCollectionView.ItemTappedCommandProperty, "OpenSocialPostCommand");
            CollectionView.SetBinding(Xamarin.Forms.ItemsView.ItemsSourceProperty, "Collection");
            stateGrid.Children.Add(CollectionView);

            mainGrid.Content = stateGrid;
            contentGrid.Children.Add(mainGrid);

            // Bottom area: message entry and gallery button
            var bottomGrid = new Grid {
                VerticalOptions = LayoutOptions.EndAndExpand,
                Padding = new Thickness(8, 8),
                Margin = new Thickness(0, -6, 0, 0),
                BackgroundColor = GetResource<Color>("WhiteColor")
            };

            var entryStack = new StackLayout();

            var entryFrame = new PancakeView {
                Padding = new Thickness(12, 3),
                Margin = new Thickness(12, 0),
                CornerRadius = new CornerRadius(8),
                Border = new Border {
                    Color = Color.FromHex("#331F2131"),
                    Thickness = 1
                }
            };

            var entryGrid = new Grid();
            entryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            entryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(24) });

            borderlessEntry = new BorderlessEditor {
                StyleId = "borderlessEntry",
                Keyboard = Keyboard.Chat,
                AutoSize = EditorAutoSizeOption.TextChanges,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black,
                Placeholder = "Your message.",
                BackgroundColor = Color.Transparent,
                PlaceholderColor = Color.FromHex("#59000000"),
                FontSize = GetResource<double>("MidMediumSize"),
                IsSpellCheckEnabled = false,
                FontFamily = GetResource<string>("SourceSansProRegular")
            };
            Grid.SetColumn(borderlessEntry, 0);
            borderlessEntry.SetBinding(Editor.TextProperty, "Text", BindingMode.TwoWay);
            entryGrid.Children.Add(borderlessEntry);

            var sendLabel = new Label {
                FontSize = GetResource<double>("BigSize"),
                VerticalTextAlignment = TextAlignment.Center,
                Opacity = 0.7,
                FontFamily = GetResource<string>("MaterialIcon"),
                Text = "\uF100"
            };
            Grid.SetColumn(sendLabel, 1);
            sendLabel.SetBinding(Label.TextColorProperty,
                new Binding("CollectionViewHeight", converter: GetResource<IValueConverter>("IntToColorConverter")));

            var sendTap = new TapGestureRecognizer();
            sendTap.SetBinding(TapGestureRecognizer.CommandProperty, "NewSocialPostCommand");
            sendLabel.GestureRecognizers.Add(sendTap);

            var sendTrigger = new MultiTrigger(typeof(Label));
            sendTrigger.Conditions.Add(new BindingCondition {
                Binding = new Binding("Text.Length", converter: dataHasBeenEntered, source: borderlessEntry),
                Value = "true"
            });
            sendTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "\uF48A" });
            sendTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = GetResource<object>("SecondaryColor") });
            sendTrigger.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 1d });
            sendLabel.Triggers.Add(sendTrigger);
            entryGrid.Children.Add(sendLabel);

            entryFrame.Content = entryGrid;
            entryStack.Children.Add(entryFrame);
            bottomGrid.Children.Add(entryStack);

            var galleryButton = new PancakeView {
                InputTransparent = false,
                HeightRequest = 56,
                WidthRequest = 56,
                CornerRadius = new CornerRadius(16),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                Margin = new Thickness(16)
            };
            galleryButton.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("ShowFloatingButton", converter: GetResource<IValueConverter>("InverseBoolConverter")));
            galleryButton.SetDynamicResource(VisualElement.BackgroundColorProperty, "PrimaryColor");

            var galleryTap = new TapGestureRecognizer();
            galleryTap.SetBinding(TapGestureRecognizer.CommandProperty, "OpenGalleryCommand");
            galleryButton.GestureRecognizers.Add(galleryTap);

            galleryButton.Content = new Label {
                TextColor = Color.White,
                FontSize = GetResource<double>("BigSize"),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontFamily = GetResource<string>("MaterialIcon"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(16),
                Text = "靖"
            };
            bottomGrid.Children.Add(galleryButton);

            var keyboardView = new KeyboardView();
            keyboardView.Children.Add(contentGrid);
            keyboardView.Children.Add(bottomGrid);

            Content = keyboardView;
        }
    }
}
