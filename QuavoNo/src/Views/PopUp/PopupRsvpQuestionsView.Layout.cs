/*
 * Builds the RSVP questions popup in code: a card listing the bound RSVPFields through a template
 * selector, plus Cancel and Continue command buttons.
 */
using QuavoNo.Controls.CSControls;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.PopUp
{
    public partial class PopupRsvpQuestionsView : PopupPage
    {
        private static T GetAppResource<T>(string key)
        {
            // Throws if the key is absent or holds another type.
            return (T)Application.Current.Resources[key];
        }

        private void InitializeComponent()
        {
            var checkboxDataTemplate = new DataTemplate(CreateCheckboxDataTemplate);
            var textDataTemplate = new DataTemplate(CreateTextDataTemplate);
            var radioButtonDataTemplate = new DataTemplate(CreateRadioButtonDataTemplate);
            var selectDataTemplate = new DataTemplate(CreateSelectDataTemplate);
            var dateDataTemplate = new DataTemplate(CreateDateDataTemplate);

            var resources = new ResourceDictionary();
            resources.Add("CheckboxDataTemplate", checkboxDataTemplate);
            resources.Add("TextDataTemplate", textDataTemplate);
            resources.Add("RadioButtonDataTemplate", radioButtonDataTemplate);
            resources.Add("SelectDataTemplate", selectDataTemplate);
            resources.Add("DateDataTemplate", dateDataTemplate);

            var templateSelector = new RSVPFieldDataTemplateSelector
            {
                DateDataTemplate = dateDataTemplate,
                SelectDataTemplate = selectDataTemplate,
                RadioButtonTemplate = radioButtonDataTemplate,
                CheckBoxGroupDataTemplate = checkboxDataTemplate,
                TextDataTemplate = textDataTemplate
            };
            resources.Add("RsvpFieldDataTemplateSelector", templateSelector);

            CloseWhenBackgroundIsClicked = false;
            Resources = resources;

            Animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Center,
                PositionOut = MoveAnimationOptions.Center,
                ScaleIn = 1.2,
                ScaleOut = 0.8,
                DurationIn = 400,
                DurationOut = 300,
                EasingIn = Easing.SinOut,
                EasingOut = Easing.SinIn,
                HasBackgroundAnimation = true
            };

            var card = new PancakeView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = GetAppResource<Color>("WhiteColor"),
                Margin = GetAppResource<Thickness>("StandardPagePadding"),
                Padding = new Thickness(24),
                CornerRadius = new CornerRadius(12)
            };

            var mainLayout = new StackLayout { Spacing = 12 };
            Grid.SetRow(mainLayout, 1);

            var titleLabel = new Label
            {
                Text = "Finish registration",
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                FontFamily = GetAppResource<string>("SourceSansProBold"),
                FontSize = GetAppResource<double>("LargeSize")
            };
            mainLayout.Children.Add(titleLabel);

            var infoLabel = new Label
            {
                Text = "The event organiser has requested some extra information.",
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = GetAppResource<double>("MediumSize")
            };
            mainLayout.Children.Add(infoLabel);

            var fieldsLayout = new StackLayout { Spacing = 12 };
            fieldsLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("RSVPFields"));
            BindableLayout.SetItemTemplateSelector(fieldsLayout, templateSelector);
            var scrollView = new ScrollView { Content = fieldsLayout };
            mainLayout.Children.Add(scrollView);

            var buttonsLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0, 6)
            };

            var cancelButton = new Button
            {
                Style = GetAppResource<Style>("NotFilledBaseButtonStyle"),
                Padding = new Thickness(6),
                Text = "Cancel"
            };
            cancelButton.SetBinding(Button.CommandProperty, new Binding("CloseCommand"));
            buttonsLayout.Children.Add(cancelButton);

            var continueButton = new Button
            {
                Style = GetAppResource<Style>("BaseButtonStyle"),
                Padding = new Thickness(6),
                Text = "Continue",
                TextColor = GetAppResource<Color>("WhiteColor")
            };
            continueButton.SetBinding(Button.CommandProperty, new Binding("RsvpRegisterCommand"));
            buttonsLayout.Children.Add(continueButton);

            mainLayout.Children.Add(buttonsLayout);

            card.Content = mainLayout;
            Content = card;
        }
    }
}
