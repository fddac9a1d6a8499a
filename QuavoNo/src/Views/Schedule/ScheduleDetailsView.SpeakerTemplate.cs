/*
 * Builds, in code, one speaker row for a list on the schedule details page: a two-column grid with
 * a 48×48 avatar (image or initials) on the left and a vertical stack of name, job title and
 * organisation on the right. Every label and the avatar bind to the speaker item set as the row's
 * binding context. Tapping anywhere on the row runs a command taken from mainGrid's binding
 * context.
 */
using QuavoNo.Controls.CSControls;
using Plugin.SharedTransitions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Schedule {
	public partial class ScheduleDetailsView : ContentPage {

		private View CreateSpeakerItemTemplate () {
			var grid = new Grid {
				Padding = new Thickness (0, 6),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};

			var tapGesture = new TapGestureRecognizer ();
			// Binding "." passes the whole speaker item as the parameter.
			tapGesture.SetBinding (TapGestureRecognizer.CommandParameterProperty, new Binding ("."));
			// The command is bound with mainGrid as the source because the row's own context is
			// the speaker, not the page's view model.
			tapGesture.SetBinding (TapGestureRecognizer.CommandProperty, new Binding ("BindingContext.GotoSpeakerDetailsCommand", source: mainGrid));
			grid.GestureRecognizers.Add (tapGesture);

			// The Auto column fits the avatar, 48 plus 3 margin on each side, so 54 wide; the star
			// column takes the rest of the width.
			grid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Auto });
			grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) });

			var imageControl = new InitialsOrImageControl {
				Margin = new Thickness (3),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HeightRequest = 48,
				WidthRequest = 48
			};
			Grid.SetColumn (imageControl, 0);
			imageControl.SetBinding (InitialsOrImageControl.IsImageProperty, "IsImage");
			imageControl.LabelFontSize = (double)FindResource ("MidMediumSize");
			imageControl.SetBinding (InitialsOrImageControl.TextProperty, "Initials");
			// The fixed transition name plus the per-item group from IdAnimation lets the shared
			// transition pick out this row's image.
			imageControl.SetValue (Transition.NameProperty, "imageTransition");
			imageControl.SetBinding (Transition.GroupProperty, "IdAnimation");
			imageControl.SetBinding (InitialsOrImageControl.ImageUrlProperty, "ThumbImageUrl");
			// A dynamic resource follows later changes to GrayColor, unlike a value read once.
			imageControl.SetDynamicResource (InitialsOrImageControl.ContentColorProperty, "GrayColor");
			grid.Children.Add (imageControl);

			var textStack = new StackLayout {
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.StartAndExpand
			};
			Grid.SetRow (textStack, 0);
			Grid.SetColumn (textStack, 1);

			var nameLabel = new Label {
				FontSize = (double)FindResource ("MediumSize"),
				VerticalTextAlignment = TextAlignment.Center
			};
			nameLabel.SetBinding (Label.TextProperty, "FullName");
			textStack.Children.Add (nameLabel);

			var jobTitleLabel = new Label {
				FontSize = (double)FindResource ("MidMediumSize"),
				LineBreakMode = LineBreakMode.TailTruncation,
				Style = (Style)FindResource ("HalfOpacityStyle"),
				VerticalTextAlignment = TextAlignment.Center
			};
			jobTitleLabel.SetBinding (Label.TextProperty, "JobTitle");
			// When ShowJobTitle is false the label is hidden and takes no space in the stack.
			jobTitleLabel.SetBinding (VisualElement.IsVisibleProperty, "ShowJobTitle");
			textStack.Children.Add (jobTitleLabel);

			var organisationLabel = new Label {
				FontSize = (double)FindResource ("MidMediumSize"),
				LineBreakMode = LineBreakMode.TailTruncation,
				Style = (Style)FindResource ("HalfOpacityStyle"),
				VerticalTextAlignment = TextAlignment.Center
			};
			organisationLabel.SetBinding (Label.TextProperty, "Organisation");
			organisationLabel.SetBinding (VisualElement.IsVisibleProperty, "ShowOrganisation");
			textStack.Children.Add (organisationLabel);

			grid.Children.Add (textStack);
			return grid;
		}
	}
}
