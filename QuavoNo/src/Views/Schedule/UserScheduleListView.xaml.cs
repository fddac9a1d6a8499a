/*
 * Code-behind for a XAML page compiled at build time; its constructor only loads the layout
 * defined in the markup.
 */
using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shiny;
using QuavoNo.Behaviors;
using QuavoNo.Helpers.GrialHelpers;
using QuavoNo.Controls.XamlControls;
using PancakeView = Xamarin.Forms.PancakeView;

namespace QuavoNo.Views.Schedule
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserScheduleListView : ContentPage
    {
        public UserScheduleListView()
        {
            // Named XAML elements stay null until this runs, so any later setup must come after
            // it.
            InitializeComponent();
        }
    }
}
