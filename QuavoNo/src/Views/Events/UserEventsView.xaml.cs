/*
 * Code-behind for a Xamarin.Forms view whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Events
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserEventsView : ContentView
    {
        public UserEventsView ()
        {
            // Builds the XAML content; named elements stay null until this runs.
            InitializeComponent ();
        }
    }
}
