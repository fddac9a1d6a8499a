/*
 * Builds Xamarin.Forms data templates that draw question items in a popup page: a checkbox row for
 * a selectable value, and a text question made of a prompt label and an answer entry. Small
 * helpers turn question templates into finished views by calling CreateContent. Bindings go by
 * property name, so each bound item must expose Label, Selected, Required or Answer as used.
 * Resources are looked up on the page first, then on the application.
 */
using QuavoNo.Controls;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

[assembly: global::Xamarin.Forms.Xaml.XamlResourceIdAttribute("QuavoNo.Views.PopUp.PopupRsvpQuestionsView.xaml", "Views/PopUp/PopupRsvpQuestionsView.xaml", typeof(global::QuavoNo.Views.PopUp.PopupRsvpQuestionsView))]

namespace QuavoNo.Views.PopUp {
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views\\PopUp\\PopupRsvpQuestionsView.xaml")]
    public partial class PopupRsvpQuestionsView : PopupPage {
        private static DataTemplate CreateCheckboxValueTemplate() {
            // The factory lambda runs each time the template builds a view, so every item gets its
            // own layout, controls and bindings.
            return new DataTemplate(() => {
                var layout = new StackLayout {
                    Spacing = 12d,
                    Orientation = StackOrientation.Horizontal
                };

                var checkBox = new CheckBox { VerticalOptions = LayoutOptions.Center };
                // TwoWay, so ticking the box writes back into the item's Selected property instead
                // of only showing it.
                checkBox.SetBinding(CheckBox.IsCheckedProperty, "Selected", BindingMode.TwoWay);
                // A dynamic resource, so the checkbox colour follows later changes to
                // SecondaryColor instead of being read once.
                checkBox.SetDynamicResource(CheckBox.ColorProperty, "SecondaryColor");
                layout.Children.Add(checkBox);

                var label = new Label { VerticalTextAlignment = TextAlignment.Center };
                label.SetBinding(Label.TextProperty, "Label");
                layout.Children.Add(label);

                return layout;
            });
        }

        private DataTemplate CreateValueTemplate() => CreateCheckboxValueTemplate();

        /// <summary>
        /// CreateContent runs the template's factory at once and returns one built view.
        /// </summary>
        private object CreateCheckboxDataTemplate() => CreateCheckboxQuestionTemplate().CreateContent();

        private object CreateTextDataTemplate() => CreateTextQuestionTemplate().CreateContent();

        private object CreateRadioButtonDataTemplate() => CreateSingleChoiceQuestionTemplate().CreateContent();

        private object CreateSelectDataTemplate() => CreatePickerQuestionTemplate().CreateContent();

        private object CreateDateDataTemplate() => CreateDateQuestionTemplate();

        private DataTemplate CreateTextQuestionTemplate() {
            return new DataTemplate(() => {
                var layout = new StackLayout { Spacing = 6d };

                // These lookups run inside the factory, so each built item reads them when it is
                // created. The casts throw InvalidCastException if a key holds a value of another
                // type.
                var questionSpan = new Span {
                    FontSize = (double)FindStaticResource("LittleSize"),
                    FontFamily = (string)FindStaticResource("SourceSansProRegular")
                };
                questionSpan.SetBinding(Span.TextProperty, "Label");

                var requiredSpan = new Span {
                    FontSize = (double)FindStaticResource("LittleSize"),
                    TextColor = Color.Red
                };
                // The converter turns the Required flag into the marker text shown in red after
                // the question.
                requiredSpan.SetBinding(Span.TextProperty, new Binding("Required", converter: (IValueConverter)FindStaticResource("BoolToRequiredTextConverter")));

                var formattedText = new FormattedString();
                formattedText.Spans.Add(questionSpan);
                formattedText.Spans.Add(requiredSpan);
                layout.Children.Add(new Label { FormattedText = formattedText });

                var answerEntry = new RoundedEntry();
                // The question text also serves as the entry's placeholder.
                answerEntry.SetBinding(Entry.PlaceholderProperty, "Label");
                // TwoWay, so typed text is stored back into the item's Answer.
                answerEntry.SetBinding(Entry.TextProperty, "Answer", BindingMode.TwoWay);
                layout.Children.Add(answerEntry);

                return layout;
            });
        }

        private object FindStaticResource(string key) {
            // Page-level resources take precedence over application ones with the same key. The
            // null check covers a page that has no dictionary of its own.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
