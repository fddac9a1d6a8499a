/*
 * Defines a popup page whose content comes from its XAML, which is compiled at build time.
 */
using Rg.Plugins.Popup.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupMessageOptionsView : Rg.Plugins.Popup.Pages.PopupPage
    {
        public PopupMessageOptionsView()
        {
            // Builds the controls declared in the XAML markup.
            InitializeComponent();
        }
    }
}
