/*
 * Code-behind for a popup page shown through the Rg.Plugins.Popup library, with its XAML layout
 * compiled at build time.
 */
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Interfaces.Animations;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgotPasswordConfirmationView : Rg.Plugins.Popup.Pages.PopupPage
    {
        public ForgotPasswordConfirmationView() {
            // Builds the controls declared in the XAML, so any named elements stay unset until
            // this call.
            InitializeComponent();
        }
    }
}
