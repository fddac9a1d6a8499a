/*
 * Popup page whose constructor builds its layout from XAML compiled at build time; it adds no
 * behaviour.
 */
using Rg.Plugins.Popup.Pages;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventFilterView : PopupPage
    {
        public EventFilterView()
        {
            // Named XAML elements stay null until this call completes, so code that uses them must
            // come after it.
            InitializeComponent();
        }
    }
}
