/*
 * Builds a date question view: a label with the question text and a red required marker, stacked
 * over a date picker. Fonts come from application resources, and bindings to Label, Required and
 * Answer take their data from the binding context.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;


namespace QuavoNo.Views.PopUp
{
	public partial class PopupRsvpQuestionsView : PopupPage
	{
		private static View CreateDateQuestionTemplate()
		{
			// Each resource cast fails when the view is built if its key is missing or holds
			// another type.
			var LabelSpan = new Span
			{
				FontSize = (double) Application.Current.Resources["LittleSize"],
				FontFamily = (string) Application.Current.Resources["SourceSansProRegular"]
			};
			LabelSpan.SetBinding(Span.TextProperty, "Label");

			var RequiredSpan = new Span
			{
				FontSize = (double) Application.Current.Resources["LittleSize"],
				TextColor = Color.Red
			};
			// The converter turns the Required bool into the marker text.
			RequiredSpan.SetBinding(Span.TextProperty, new Binding("Required", converter: (IValueConverter) Application.Current.Resources["BoolToRequiredTextConverter"]));

			var questionLabel = new Label
			{
				FormattedText = new FormattedString
				{
					Spans =
					{
						LabelSpan,
						RequiredSpan
					}
				}
			};

			var datePicker = new DatePicker
			{
				FontFamily = (string) Application.Current.Resources["SourceSansProRegular"],
				FontSize = (double) Application.Current.Resources["MidMediumSize"]
			};
			// TwoWay writes a picked date back to Answer.
			datePicker.SetBinding(DatePicker.DateProperty, "Answer", BindingMode.TwoWay);

			return new StackLayout
			{
				Spacing = 6,
				Children =
				{
					questionLabel,
					datePicker
				}
			};
		}
	}
}
