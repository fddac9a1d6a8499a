/*
 * Builds a template whose rows each bind a command to the ScrollView context's BookmarkCommand and
 * open details on tap, passing the row's item to both.
 */
using QuavoNo.Controls.XamlControls;
using Xamarin.Forms;

namespace QuavoNo.Views.Speakers
{
    public partial class SpeakersDetailsView : ContentPage
    {
        private DataTemplate CreateSessionItemTemplate()
        {
            return new DataTemplate(() =>
            {
                // A negative margin widens each row past its container, by 16 on the left and 24
                // on the right.
                var sessionTemplate = new SessionDataTemplate
                {
                    Margin = new Thickness(-16, 0, -24, 0)
                };
                sessionTemplate.SetBinding(SessionDataTemplate.CommandParameterProperty, new Binding("."));
                // The row's own context is its item, so the page commands are read through the
                // ScrollView's BindingContext.
                sessionTemplate.SetBinding(SessionDataTemplate.CommandProperty,
                    new Binding("BindingContext.BookmarkCommand", source: ScrollView));

                var tapGesture = new TapGestureRecognizer();
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.GotoDetailsViewCommand", source: ScrollView));
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                sessionTemplate.GestureRecognizers.Add(tapGesture);

                return sessionTemplate;
            });
        }
    }
}
