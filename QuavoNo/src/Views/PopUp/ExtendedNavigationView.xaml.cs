/*
 * Code-behind for a popup page from Rg.Plugins.Popup whose layout comes from XAML compiled at
 * build time.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExtendedNavigationView : PopupPage
    {
        public ExtendedNavigationView()
        {
            // Builds the controls declared in the paired XAML; without this call the page shows
            // nothing.
            InitializeComponent();
        }
    }
}
