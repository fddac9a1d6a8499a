/*
 * Builds the conversation page in code. The header is bound to the group. The message list
 * switches between loading, empty and content views through the bound State. The input bar's send
 * icon highlights once text is entered.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using QuavoNo.Controls;
using QuavoNo.Controls.CSControls;
using QuavoNo.Controls.XamlControls;
using QuavoNo.Converters;
using QuavoNo.Helpers;
using QuavoNo.Models;
using QuavoNo.ViewModels.Messages;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.StateSquid;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Messages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MessageDetailsView : ContentPage
	{
		private Grid ActionBar;
		private InitialsOrImageControl InitialsOrImageControl;
		private Label topLabel;
		private PancakeView mainGrid;
		private CollectionView CollectionView;
		private BorderlessEditor borderlessEntry;

		public ObservableCollection<QuavoNo.Models.Models.Message.Message> Messages { get; } = new ObservableCollection<QuavoNo.Models.Models.Message.Message>();

		public MessageDetailsView()
		{
			InitializeComponent ();
			
			Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
			this.On<iOS>().SetUseSafeArea(true);
			
		}

		/// <summary>
		/// Resources must be registered first, because the later FindResource calls check the page
		/// dictionary before the application's.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ResourceDictionary();
			Resources = resources;

			var myMessageDataTemplate = new DataTemplate(LoadMyMessageTemplate);
			resources.Add("MyMessageDataTemplate", myMessageDataTemplate);
			var theirMessageDataTemplate = new DataTemplate(LoadTheirMessageTemplate);
			resources.Add("TheirMessageDataTemplate", theirMessageDataTemplate);
			resources.Add("MessageDataTemplateSelector", new MessageDataTemplateSelector
			{
				MyMessageDataTemplate = myMessageDataTemplate,
				TheirMessageDataTemplate = theirMessageDataTemplate
			});
			resources.Add("dataHasBeenEntered", new MultiTriggerConverter());

			this.On<iOS>().SetUseSafeArea(true);
			Style = FindResource<Style>("ContentPageStyle");

			var contentGrid = new Grid();
			contentGrid.SetDynamicResource(BackgroundColorProperty, "PrimaryColor");
			contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

			var headerGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };

			ActionBar = new Grid { Padding = new Thickness(0, 16, 16, 0) };
			ActionBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			ActionBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			ActionBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

			var backButton = new Button
			{
				WidthRequest = 45,
				BackgroundColor = Color.Transparent,
				HorizontalOptions = LayoutOptions.Start,
				FontSize = FindResource<double>("ExtraBigSize"),
				ImageSource = new FontImageSource
				{
					Color = FindResource<Color>("WhiteColor"),
					Glyph = "\uF3D2",
					FontFamily = FindResource<string>("IonIcons")
				}
			};
			backButton.SetBinding(Button.CommandProperty, "GoBackCommand");
			ActionBar.Children.Add(backButton);

			var titleStack = new StackLayout
			{
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Orientation = StackOrientation.Horizontal
			};
			Grid.SetColumn(titleStack, 1);

			InitialsOrImageControl = new InitialsOrImageControl
			{
				Margin = new Thickness(3),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				FontFamily = FindResource<string>("MaterialIcon"),
				LabelFontSize = FindResource<double>("MidMediumSize"),
				HeightRequest = 36,
				WidthRequest = 36
			};
			InitialsOrImageControl.SetBinding(InitialsOrImageControl.IsImageProperty, "IsImage");
			InitialsOrImageControl.SetValue(InitialsOrImageControl.TextProperty, "\uF848");
			InitialsOrImageControl.SetBinding(InitialsOrImageControl.ImageUrlProperty, "ImageUrl");
			InitialsOrImageControl.SetDynamicResource(InitialsOrImageControl.ContentColorProperty, "GrayColor");
			titleStack.Children.Add(InitialsOrImageControl);

			topLabel = new Label
			{
				LineBreakMode = LineBreakMode.TailTruncation,
				VerticalTextAlignment = TextAlignment.Center,
				FontFamily = FindResource<string>("SourceSansProBold"),
				TextColor = Color.White,
				FontSize = FindResource<double>("LargerSize")
			};
			topLabel.SetBinding(Label.TextProperty, "GroupName");
			Grid.SetColumn(topLabel, 1);
			titleStack.Children.Add(topLabel);
			ActionBar.Children.Add(titleStack);

			var optionsLabel = new Label
			{
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.EndAndExpand,
				FontFamily = FindResource<string>("MaterialIcon"),
				TextColor = Color.White,
				FontSize = FindResource<double>("BigSize"),
				Text = "\uF1D9"
			};
			Grid.SetColumn(optionsLabel, 2);
			var optionsTap = new TapGestureRecognizer();
			optionsTap.SetBinding(TapGestureRecognizer.CommandProperty, "OpenMessageOptionsCommand");
			optionsLabel.GestureRecognizers.Add(optionsTap);
			ActionBar.Children.Add(optionsLabel);

			headerGrid.Children.Add(ActionBar);
			contentGrid.Children.Add(headerGrid);

			mainGrid = new PancakeView
			{
				BackgroundColor = FindResource<Color>("GrayColor"),
				Padding = new Thickness(6),
				CornerRadius = new CornerRadius(40, 0, 0, 0)
			};
			Grid.SetRow(mainGrid, 1);

			var stateGrid = new Grid();
			stateGrid.SetBinding(StateLayout.CurrentStateProperty, "State");
			var stateViews = (ICollection<StateView>)stateGrid.GetValue(StateLayout.StateViewsProperty);

			var loadingGrid = new Grid();
			loadingGrid.Children.Add(new ActivityIndicator { IsRunning = true });
			loadingGrid.Children.Add(new Label { Text = "Please wait..", HorizontalTextAlignment = TextAlignment.Center });
			stateViews.Add(new StateView { StateKey = State.Loading, Content = loadingGrid });

			var emptyControl = new EmptyStateControl();
			emptyControl.SetValue(EmptyStateControl.ImageSourceProperty, "QuavoNo.Images.social feed.png");
			emptyControl.SetValue(EmptyStateControl.TextProperty, "No one posted yet. Be the first!");
			var emptyGrid = new Grid();
			emptyGrid.Children.Add(emptyControl);
			stateViews.Add(new StateView { StateKey = State.Empty, Content = emptyGrid });

			var connectionLabel = new Label
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.StartAndExpand,
				TextColor = Color.Red
			};
			connectionLabel.SetBinding(Label.TextProperty, "Connection");
			stateGrid.Children.Add(connectionLabel);

			CollectionView = new CollectionView
			{
				Margin = new Thickness(0, 12, 0, 70),
				IsGrouped = false,
				ItemTemplate = FindResource<DataTemplate>("MessageDataTemplateSelector"),
				ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems,
				SelectionMode = SelectionMode.None,
				ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical)
				{
					SnapPointsType = SnapPointsType.Mandatory,
					SnapPointsAlignment = SnapPointsAlignment.Start
				}
			};
			CollectionView.SetBinding(Xamarin.Forms.ItemsView.ItemsSourceProperty, "Collection");
			stateGrid.Children.Add(CollectionView);

			mainGrid.Content = stateGrid;
			contentGrid.Children.Add(mainGrid);

			var inputGrid = new Grid
			{
				VerticalOptions = LayoutOptions.EndAndExpand,
				Padding = new Thickness(8, 8),
				Margin = new Thickness(0, -6, 0, 0),
				BackgroundColor = FindResource<Color>("WhiteColor")
			};
			var inputStack = new StackLayout();
			var inputFrame = new PancakeView
			{
				Padding = new Thickness(12, 3),
				Margin = new Thickness(12, 0),
				CornerRadius = new CornerRadius(8),
				Border = new Border { Color = Color.FromHex("#331F2131"), Thickness = 1 }
			};
			var inputRow = new Grid();
			inputRow.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			inputRow.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(24) });

			borderlessEntry = new BorderlessEditor
			{
				Keyboard = Keyboard.Chat,
				AutoSize = EditorAutoSizeOption.TextChanges,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				TextColor = Color.Black,
				BackgroundColor = Color.Transparent,
				PlaceholderColor = Color.FromHex("#59000000"),
				FontSize = FindResource<double>("MidMediumSize"),
				IsSpellCheckEnabled = false,
				FontFamily = FindResource<string>("SourceSansProRegular")
			};
			Grid.SetColumn(borderlessEntry, 0);
			borderlessEntry.SetBinding(IsEnabledProperty, "Blocked", converter: FindResource<IValueConverter>("InverseBoolConverter"));
			borderlessEntry.SetBinding(Editor.PlaceholderProperty, "Blocked", converter: FindResource<IValueConverter>("BlockedPlaceholderConverter"));
			borderlessEntry.SetBinding(Editor.TextProperty, "Text", BindingMode.TwoWay);
			inputRow.Children.Add(borderlessEntry);

			var sendLabel = new Label
			{
				FontSize = FindResource<double>("BigSize"),
				VerticalTextAlignment = TextAlignment.Center,
				Opacity = 0.7,
				FontFamily = FindResource<string>("MaterialIcon"),
				Text = "\uF48A"
			};
			Grid.SetColumn(sendLabel, 1);
			var sendTap = new TapGestureRecognizer();
			sendTap.SetBinding(TapGestureRecognizer.CommandProperty, "SendMessageCommand");
			sendLabel.GestureRecognizers.Add(sendTap);

			var sendTrigger = new MultiTrigger(typeof(Label));
			sendTrigger.Conditions.Add(new BindingCondition
			{
				Binding = new Binding("Text.Length", converter: FindResource<IValueConverter>("dataHasBeenEntered"), source: borderlessEntry),
				Value = "true"
			});
			sendTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "\uF48A" });
			sendTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource<object>("SecondaryColor") });
			sendTrigger.Setters.Add(new Setter { Property = Label.OpacityProperty, Value = 1d });
			sendLabel.Triggers.Add(sendTrigger);
			inputRow.Children.Add(sendLabel);

			inputFrame.Content = inputRow;
			inputStack.Children.Add(inputFrame);
			inputGrid.Children.Add(inputStack);

			var keyboardView = new KeyboardView();
			keyboardView.Children.Add(contentGrid);
			keyboardView.Children.Add(inputGrid);
			Content = keyboardView;
		}

		/// <summary>
		/// The template calls this loader for each item it creates, so every message row gets its
		/// own view.
		/// </summary>
		private object LoadMyMessageTemplate() => CreateSentMessageTemplate().CreateContent();

		private object LoadTheirMessageTemplate() => CreateReceivedMessageTemplate().CreateContent();

		/// <summary>
		/// Looks in page resources, then application resources; OnPlatform&lt;T&gt; values convert
		/// to the current platform's value.
		/// </summary>
		private T FindResource<T>(string key)
		{
			if (!Resources.TryGetValue(key, out var value))
				Xamarin.Forms.Application.Current.Resources.TryGetValue(key, out value);
			return value is OnPlatform<T> onPlatform ? (T)onPlatform : (T)value;
		}
	}
}
