/*
 * Code-behind for a popup page built on the Rg.Plugins.Popup PopupPage, with its XAML compiled at
 * build time.
 */
using QuavoNo.Helpers;
using QuavoNo.ViewModels;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SessionFilterView : PopupPage
    {
        public SessionFilterView()
        {
            // Builds the XAML-defined layout; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
