/*
 * Code-behind for a popup page (Rg.Plugins.Popup) whose content is defined in compiled XAML.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupQRCodeImageView : PopupPage
    {
        public PopupQRCodeImageView()
        {
            // Builds the XAML-declared elements, so they exist only after this call.
            InitializeComponent();
        }
    }
}
