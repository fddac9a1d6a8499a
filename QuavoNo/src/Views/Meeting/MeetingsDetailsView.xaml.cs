/*
 * Code-behind for a meeting details page that sets the attendees list's item template once the
 * page is built, and allows touch on the rating view only while the page is on screen.
 */
using QuavoNo.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Meeting
{
    public partial class MeetingsDetailsView : ContentPage
    {
        public MeetingsDetailsView()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because AttendeesList is created there.
            AttendeesList.ItemTemplate = LoadDataTemplate();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // OnDisappearing turns this off again.
            ratingView.EnableTouchEvents = true;
        }

        protected override void OnDisappearing()
        {
            ratingView.EnableTouchEvents = false;

            base.OnDisappearing();
        }

        private void scrollView_Scrolled(object sender, ScrolledEventArgs e)
        {
        }
    }
}
