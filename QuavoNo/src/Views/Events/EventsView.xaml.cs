/*
 * Code-behind for a Xamarin.Forms view whose layout is compiled from XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Events
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventsView : ContentView
    {
        public EventsView ()
        {
            // Builds the elements declared in XAML; they don't exist before this call.
            InitializeComponent();
        }
    }
}
