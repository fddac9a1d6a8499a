/*
 * Builds the data template for a single-choice question: a label with the question text and a red
 * required marker, then one radio button per answer value. Resources are looked up on the page
 * first, then in the application's resources.
 */
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.PopUp
{
    public partial class PopupRsvpQuestionsView : PopupPage
    {
        /// <summary>
        /// Page resources win over application resources with the same key; a key found in neither
        /// throws from the application dictionary's indexer.
        /// </summary>
        private object GetResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        private DataTemplate CreateSingleChoiceQuestionTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout { Spacing = 6 };

                // The casts need the resources to be a double and a string; any other type fails
                // when the template is created.
                var labelSpan = new Span
                {
                    FontSize = (double)GetResource("LittleSize"),
                    FontFamily = (string)GetResource("SourceSansProRegular")
                };
                labelSpan.SetBinding(Span.TextProperty, "Label");

                var requiredSpan = new Span
                {
                    FontSize = (double)GetResource("LittleSize"),
                    TextColor = Color.Red
                };
                // The converter turns the question's Required flag into the marker text.
                requiredSpan.SetBinding(Span.TextProperty,
                    new Binding("Required", converter: (IValueConverter)GetResource("BoolToRequiredTextConverter")));

                var formatted = new FormattedString();
                formatted.Spans.Add(labelSpan);
                formatted.Spans.Add(requiredSpan);

                layout.Children.Add(new Label { FormattedText = formatted });

                var options = new StackLayout();
                // One group per question, so answering one question leaves the others' choices.
                var groupName = Guid.NewGuid().ToString();
                // Each item in Values must expose Label and Selected, which the radio template
                // binds to.
                options.SetBinding(BindableLayout.ItemsSourceProperty, "Values");
                BindableLayout.SetItemTemplate(options, new DataTemplate(() =>
                {
                    var radio = new RadioButton();
                    radio.SetBinding(RadioButton.ContentProperty, "Label");
                    // TwoWay writes the user's pick back to each value's Selected, which is how the
                    // answer is kept.
                    radio.SetBinding(RadioButton.IsCheckedProperty, "Selected", BindingMode.TwoWay);
                    // Because the radios share a group, checking one unchecks its siblings, and
                    // the TwoWay binding writes false to their Selected.
                    radio.GroupName = groupName;
                    return radio;
                }));
                layout.Children.Add(options);

                return layout;
            });
        }
    }
}
