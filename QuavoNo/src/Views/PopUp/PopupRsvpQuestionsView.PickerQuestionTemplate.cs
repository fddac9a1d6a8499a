/*
 * Builds, in code, the data template for a picker-style question: the question label followed by a
 * red required marker, then a picker bound to the item's choices and answer. Resources are looked
 * up on the page first, then on the application.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace QuavoNo.Views.PopUp
{
    public partial class PopupRsvpQuestionsView : Rg.Plugins.Popup.Pages.PopupPage
    {
        private object GetStaticResource(string key)
        {
            // If the key is absent from both dictionaries, the application-level indexer throws.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            return Application.Current.Resources[key];
        }

        private DataTemplate CreatePickerQuestionTemplate()
        {
            // The factory runs once for each templated item, so each item gets its own views.
            return new DataTemplate(() =>
            {
                var labelSpan = new Span
                {
                    FontSize = (double)GetStaticResource("LittleSize"),
                    FontFamily = (string)GetStaticResource("SourceSansProRegular")
                };
                labelSpan.SetBinding(Span.TextProperty, "Label");

                var requiredSpan = new Span
                {
                    FontSize = (double)GetStaticResource("LittleSize"),
                    TextColor = Color.Red
                };
                // The converter resource turns the boolean Required value into the marker text.
                requiredSpan.SetBinding(Span.TextProperty, new Binding("Required", converter: (IValueConverter)GetStaticResource("BoolToRequiredTextConverter")));

                var formattedText = new FormattedString();
                formattedText.Spans.Add(labelSpan);
                formattedText.Spans.Add(requiredSpan);

                var picker = new Picker
                {
                    StyleId = "myPicker",
                    FontFamily = (string)GetStaticResource("SourceSansProRegular")
                };
                picker.SetBinding(Picker.ItemsSourceProperty, "Values");
                // TwoWay writes the user's choice back to the item's Answer.
                picker.SetBinding(Picker.SelectedItemProperty, "Answer", BindingMode.TwoWay);
                picker.ItemDisplayBinding = new Binding("Label");

                var layout = new StackLayout { Spacing = 6d };
                // A fresh scope for each layout lets every item register "myPicker" without name
                // clashes.
                var nameScope = new NameScope();
                NameScope.SetNameScope(layout, nameScope);
                ((INameScope)nameScope).RegisterName("myPicker", picker);

                layout.Children.Add(new Label { FormattedText = formattedText });
                layout.Children.Add(picker);
                return layout;
            });
        }
    }
}
