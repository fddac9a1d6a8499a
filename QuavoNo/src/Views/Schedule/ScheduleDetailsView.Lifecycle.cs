/*
 * Turns touch input on the rating view on while the details page is visible, and off again when
 * the page leaves the screen.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Schedule {
    public partial class ScheduleDetailsView : ContentPage {

        protected override void OnAppearing() {
            base.OnAppearing();

            this.ratingView.EnableTouchEvents = true;
        }

        protected override void OnDisappearing() {
            // Touch is turned off before the base call, the reverse of the order used when the
            // page appears.
            this.ratingView.EnableTouchEvents = false;

            base.OnDisappearing();
        }

        private void scrollView_Scrolled(object sender, ScrolledEventArgs e) {
        }
    }
}
