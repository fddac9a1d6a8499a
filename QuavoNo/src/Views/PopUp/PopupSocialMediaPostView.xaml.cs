/*
 * Code-behind for a popup page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupSocialMediaPostView : Rg.Plugins.Popup.Pages.PopupPage
    {
        public PopupSocialMediaPostView()
        {
            // Builds the XAML-defined layout; named elements stay unset until this runs.
            InitializeComponent();
        }
    }
}
