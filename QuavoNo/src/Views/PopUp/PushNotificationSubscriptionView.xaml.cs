/*
 * Defines a popup page for the Rg.Plugins.Popup library, with its layout and content coming from
 * compiled XAML.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PushNotificationSubscriptionView : PopupPage
    {
        public PushNotificationSubscriptionView()
        {
            // Builds the page from its XAML; elements named in the markup are unset until this
            // call runs.
            InitializeComponent();
        }
    }
}
