/*
 * Code-behind for a popup page whose layout is declared in XAML compiled at build time.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScheduleReminderView : PopupPage
    {
        public ScheduleReminderView()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
