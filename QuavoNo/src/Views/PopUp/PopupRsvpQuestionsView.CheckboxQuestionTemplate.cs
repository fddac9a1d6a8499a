/*
 * Builds a Xamarin.Forms data template for one question. A header label shows the bound Label
 * text, followed by a red span whose text comes from converting Required. Below it, a bindable
 * list renders each entry of Values with CreateValueTemplate. Style, font and converter resources
 * come from FindResource.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.PopUp
{
	public partial class PopupRsvpQuestionsView : PopupPage
	{
		private DataTemplate CreateCheckboxQuestionTemplate()
		{
			// The factory runs once per generated item, so every question gets its own controls
			// and bindings.
			return new DataTemplate(() =>
			{
				var questionLabel = new Label
				{
					Style = (Style)FindResource("HalfOpacityStyle")
				};

				var labelSpan = new Span
				{
					FontSize = (double)FindResource("LittleSize"),
					FontFamily = (string)FindResource("SourceSansProRegular")
				};
				labelSpan.SetBinding(Span.TextProperty, "Label");

				var requiredSpan = new Span
				{
					FontSize = (double)FindResource("LittleSize"),
					TextColor = Color.Red
				};
				requiredSpan.SetBinding(Span.TextProperty, new Binding("Required", converter: (IValueConverter)FindResource("BoolToRequiredTextConverter")));

				var formattedText = new FormattedString();
				formattedText.Spans.Add(labelSpan);
				formattedText.Spans.Add(requiredSpan);
				questionLabel.FormattedText = formattedText;

				var valuesLayout = new StackLayout();
				valuesLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Values");
				BindableLayout.SetItemTemplate(valuesLayout, CreateValueTemplate());

				var layout = new StackLayout { Spacing = 6 };
				layout.Children.Add(questionLabel);
				layout.Children.Add(valuesLayout);
				return layout;
			});
		}

		/// <summary>
		/// Page-level resources win over application-level ones with the same key; a key found in
		/// neither reaches the application dictionary indexer, which throws.
		/// </summary>
		private object FindResource(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
			{
				return value;
			}
			return Application.Current.Resources[key];
		}
	}
}
