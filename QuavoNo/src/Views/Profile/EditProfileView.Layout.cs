/*
 * Builds the profile-editing page in code, binding its inputs and commands by name to the page's
 * binding context.
 */
using System.Collections.Generic;
using QuavoNo.Controls;
using QuavoNo.Controls.CSControls;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.StateSquid;

namespace QuavoNo.Views.Profile
{
	public partial class EditProfileView : ContentPage
	{
		/// <summary>
		/// Assigns main, mainGrid, ActionBar, topLabel, scrollView and initialsControl, so those
		/// fields stay unset until this method runs.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceDictionary resources = Application.Current.Resources;

			main = this;
			SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
			Style = (Style)resources["ContentPageStyle"];
			SetBinding(BackgroundColorProperty, new Binding("State", converter: (IValueConverter)resources["StateToColorConverter"]));

			mainGrid = new Grid();
			mainGrid.SetDynamicResource(BackgroundColorProperty, "PrimaryColor");
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(100) });
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

			Grid headerGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
			headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60) });
			headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			ActionBar = new Grid { Padding = new Thickness(0, 8, 16, 0) };
			ActionBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			ActionBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			ActionBar.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });

			Button goBackButton = new Button
			{
				WidthRequest = 45,
				BackgroundColor = Color.Transparent,
				HorizontalOptions = LayoutOptions.Start,
				FontSize = (double)resources["ExtraBigSize"],
				ImageSource = new FontImageSource
				{
					Color = (Color)resources["WhiteColor"],
					Glyph = "\uf3d2",
					FontFamily = (string)resources["IonIcons"]
				}
			};
			goBackButton.SetBinding(Button.CommandProperty, "GoBackCommand");
			ActionBar.Children.Add(goBackButton);

			topLabel = new Label
			{
				LineBreakMode = LineBreakMode.TailTruncation,
				MaxLines = 1,
				VerticalTextAlignment = TextAlignment.Center,
				FontFamily = (string)resources["SourceSansProBold"],
				TextColor = Color.White,
				FontSize = (double)resources["BigSize"],
				Text = "Edit Profile"
			};
			Grid.SetColumn(topLabel, 1);
			ActionBar.Children.Add(topLabel);

			Label saveLabel = new Label
			{
				Margin = new Thickness(16, 12, 0, 0),
				HorizontalTextAlignment = TextAlignment.End,
				Text = "Save",
				TextColor = Color.White,
				FontFamily = (string)resources["SourceSansProBold"],
				FontSize = (double)resources["MediumSize"]
			};
			Grid.SetColumn(saveLabel, 2);
			TapGestureRecognizer saveGesture = new TapGestureRecognizer();
			saveGesture.SetBinding(TapGestureRecognizer.CommandProperty, "SaveCommand");
			saveLabel.GestureRecognizers.Add(saveGesture);
			ActionBar.Children.Add(saveLabel);

			headerGrid.Children.Add(ActionBar);
			mainGrid.Children.Add(headerGrid);

			PancakeView contentCard = new PancakeView
			{
				BackgroundColor = (Color)resources["GrayColor"],
				Padding = new Thickness(0),
				CornerRadius = new CornerRadius(40, 0, 0, 0)
			};
			Grid.SetRow(contentCard, 1);

			Grid stateGrid = new Grid { Padding = new Thickness(16) };
			stateGrid.SetBinding(StateLayout.CurrentStateProperty, "State");

			ActivityIndicator spinner = new ActivityIndicator
			{
				Color = (Color)resources["PrimaryColor"],
				IsRunning = true,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 50,
				WidthRequest = 50
			};
			Grid loadingContent = new Grid();
			loadingContent.Children.Add(spinner);
			StateView loadingStateView = new StateView { Content = loadingContent };
			loadingStateView.SetValue(StateView.StateKeyProperty, State.Loading);
			((ICollection<StateView>)stateGrid.GetValue(StateLayout.StateViewsProperty)).Add(loadingStateView);

			StackLayout contactContentFrame = new StackLayout { Spacing = 12 };

			PancakeView mainInformationView = new PancakeView
			{
				BackgroundColor = Color.White,
				Padding = new Thickness(16),
				Margin = new Thickness(0, 60, 0, 0),
				CornerRadius = new CornerRadius(8)
			};
			StackLayout mainContentFrame = new StackLayout { Spacing = 16 };
			mainContentFrame.Children.Add(new Label
			{
				Text = "Main:",
				FontSize = (double)resources["LargeSize"],
				FontFamily = (string)resources["SourceSansProBold"]
			});

			StackLayout firstNameContentFrame = new StackLayout { Spacing = 6 };
			firstNameContentFrame.Children.Add(new Label
			{
				Style = (Style)resources["HalfOpacityStyle"],
				Text = "First Name",
				FontSize = (double)resources["LittleSize"]
			});
			RoundedEntry firstNameEntry = new RoundedEntry { Placeholder = "First Name" };
			firstNameEntry.SetBinding(Entry.TextProperty, "FirstName.Value", BindingMode.TwoWay);
			firstNameContentFrame.Children.Add(firstNameEntry);
			mainContentFrame.Children.Add(firstNameContentFrame);

			StackLayout lastNameContentFrame = new StackLayout { Spacing = 6 };
			lastNameContentFrame.Children.Add(new Label
			{
				Style = (Style)resources["HalfOpacityStyle"],
				Text = "Last Name",
				FontSize = (double)resources["LittleSize"]
			});
			RoundedEntry lastNameEntry = new RoundedEntry { Placeholder = "Last Name" };
			lastNameEntry.SetBinding(Entry.TextProperty, "LastName.Value", BindingMode.TwoWay);
			lastNameContentFrame.Children.Add(lastNameEntry);
			mainContentFrame.Children.Add(lastNameContentFrame);

			StackLayout positionContentFrame = new StackLayout { Spacing = 6 };
			positionContentFrame.Children.Add(new Label
			{
				Style = (Style)resources["HalfOpacityStyle"],
				Text = "Position",
				FontSize = (double)resources["LittleSize"]
			});
			RoundedEntry positionEntry = new RoundedEntry { Placeholder = "Position" };
			positionEntry.SetBinding(Entry.TextProperty, "Position", BindingMode.TwoWay);
			positionContentFrame.Children.Add(positionEntry);
			mainContentFrame.Children.Add(positionContentFrame);

			StackLayout workContentFrame = new StackLayout { Spacing = 6 };
			workContentFrame.Children.Add(new Label
			{
				Style = (Style)resources["HalfOpacityStyle"],
				Text = "Company",
				FontSize = (double)resources["LittleSize"]
			});
			RoundedEntry companyEntry = new RoundedEntry { Placeholder = "Company" };
			companyEntry.SetBinding(Entry.TextProperty, "Company", BindingMode.TwoWay);
			workContentFrame.Children.Add(companyEntry);
			mainContentFrame.Children.Add(workContentFrame);

			StackLayout bioContentFrame = new StackLayout { Spacing = 6 };
			bioContentFrame.Children.Add(new Label
			{
				Style = (Style)resources["HalfOpacityStyle"],
				Text = "Bio",
				FontSize = (double)resources["LittleSize"]
			});
			Editor bioEditor = new Editor
			{
				FontSize = (double)resources["MidMediumSize"],
				FontFamily = (string)resources["SourceSansProRegular"],
				HeightRequest = 100,
				Placeholder = "Bio"
			};
			bioEditor.SetBinding(Editor.TextProperty, "Bio", BindingMode.TwoWay);
			bioContentFrame.Children.Add(bioEditor);
			mainContentFrame.Children.Add(bioContentFrame);

			mainInformationView.Content = mainContentFrame;
			contactContentFrame.Children.Add(mainInformationView);

			PancakeView contactInformationView = new PancakeView
			{
				BackgroundColor = Color.White,
				Padding = new Thickness(16),
				CornerRadius = new CornerRadius(8)
			};
			StackLayout contactFrame = new StackLayout { Spacing = 16 };
			contactFrame.Children.Add(new Label
			{
				Text = "Contacts:",
				FontSize = (double)resources["LargeSize"],
				FontFamily = (string)resources["SourceSansProBold"]
			});

			StackLayout emailContentFrame = new StackLayout { Spacing = 6 };
			emailContentFrame.Children.Add(new Label
			{
				Style = (Style)resources["HalfOpacityStyle"],
				Text = "Email",
				FontSize = (double)resources["LittleSize"]
			});
			RoundedEntry emailEntry = new RoundedEntry
			{
				Keyboard = Keyboard.Email,
				IsEnabled = false,
				Placeholder = "Email"
			};
			emailEntry.SetBinding(Entry.TextProperty, "Email.Value", BindingMode.TwoWay);
			emailContentFrame.Children.Add(emailEntry);
			contactFrame.Children.Add(emailContentFrame);

			PancakeView entryContainer = new PancakeView
			{
				Padding = new Thickness(0),
				HeightRequest = 36,
				CornerRadius = new CornerRadius(4),
				Border = new Border { Color = Color.LightGray, Thickness = 1 }
			};
			StackLayout phoneLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Spacing = 6,
				Padding = new Thickness(12, 0),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Orientation = StackOrientation.Horizontal
			};

			Label dialingCodeLabel = new Label
			{
				VerticalTextAlignment = TextAlignment.Center,
				FontSize = (double)resources["MidMediumSize"]
			};
			TapGestureRecognizer countryCodeGesture = new TapGestureRecognizer();
			countryCodeGesture.SetBinding(TapGestureRecognizer.CommandProperty, "OpenCountryCodeSelectorCommand");
			dialingCodeLabel.GestureRecognizers.Add(countryCodeGesture);
			Span dialingCodeSpan = new Span();
			dialingCodeSpan.SetBinding(Span.TextProperty, "CountryCode.DialingCode");
			FormattedString dialingCodeText = new FormattedString();
			dialingCodeText.Spans.Add(dialingCodeSpan);
			dialingCodeLabel.FormattedText = dialingCodeText;
			phoneLayout.Children.Add(dialingCodeLabel);

			phoneLayout.Children.Add(new BoxView
			{
				Margin = new Thickness(0, 6),
				Opacity = 0.5,
				Color = (Color)resources["FlockTextColor"],
				WidthRequest = 1
			});

			BorderlessEntry phoneContactEntry = new BorderlessEntry
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Keyboard = Keyboard.Telephone,
				FontFamily = (string)resources["SourceSansProRegular"],
				FontSize = (double)resources["MidMediumSize"]
			};
			phoneContactEntry.SetBinding(Entry.TextProperty, "MobileNumber", BindingMode.TwoWay);
			phoneLayout.Children.Add(phoneContactEntry);

			entryContainer.Content = phoneLayout;
			contactFrame.Children.Add(entryContainer);

			StackLayout websiteContentFrame = new StackLayout { Spacing = 6 };
			websiteContentFrame.Children.Add(new Label
			{
				Style = (Style)resources["HalfOpacityStyle"],
				Text = "Website",
				FontSize = (double)resources["LittleSize"]
			});
			RoundedEntry websiteEntry = new RoundedEntry
			{
				Keyboard = Keyboard.Url,
				Placeholder = "Website"
			};
			websiteEntry.SetBinding(Entry.TextProperty, "Website", BindingMode.TwoWay);
			websiteContentFrame.Children.Add(websiteEntry);
			contactFrame.Children.Add(websiteContentFrame);

			contactInformationView.Content = contactFrame;
			contactContentFrame.Children.Add(contactInformationView);

			scrollView = new ScrollView { Content = contactContentFrame };
			stateGrid.Children.Add(scrollView);
			contentCard.Content = stateGrid;
			mainGrid.Children.Add(contentCard);

			initialsControl = new InitialsOrImageControl
			{
				Margin = new Thickness(0, -52, 0, 0),
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Start,
				FontFamily = (string)resources["MaterialIcon"],
				LabelFontSize = (double)resources["BigSize"],
				HeightRequest = 104,
				WidthRequest = 104
			};
			Grid.SetRow(initialsControl, 1);
			initialsControl.SetBinding(InitialsOrImageControl.IsImageProperty, "Detail.IsImage");
			initialsControl.SetValue(InitialsOrImageControl.TextProperty, "\uf100");
			initialsControl.SetBinding(InitialsOrImageControl.ImageUrlProperty, "Detail.ProfileImageUrl", BindingMode.TwoWay);
			initialsControl.SetDynamicResource(InitialsOrImageControl.ContentColorProperty, "WhiteColor");
			TapGestureRecognizer photoGesture = new TapGestureRecognizer();
			photoGesture.SetBinding(TapGestureRecognizer.CommandProperty, "PhotoCommand");
			initialsControl.GestureRecognizers.Add(photoGesture);
			mainGrid.Children.Add(initialsControl);

			Content = mainGrid;
		}
	}
}
