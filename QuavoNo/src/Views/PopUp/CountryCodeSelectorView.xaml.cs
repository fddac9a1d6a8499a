/*
 * Popup page whose content is defined in XAML compiled at build time; the constructor only loads
 * that markup.
 */
using System.Runtime.CompilerServices;
using QuavoNo.Controls;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CountryCodeSelectorView : PopupPage
    {
        public CountryCodeSelectorView()
        {
            // Builds the elements declared in the XAML, so named elements stay null until this
            // call runs.
            InitializeComponent();
        }
    }
}
