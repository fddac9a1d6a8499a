/*
 * Xamarin.Forms page whose code-behind only builds the layout declared in its XAML.
 */
using QuavoNo.ViewModels.Meeting;
using Xamarin.Forms;

namespace QuavoNo.Views.Meeting
{
    public partial class CreateMeetingView : ContentPage
    {
        public CreateMeetingView()
        {
            // Builds the controls defined in the page's XAML.
            InitializeComponent();
        }
    }
}
