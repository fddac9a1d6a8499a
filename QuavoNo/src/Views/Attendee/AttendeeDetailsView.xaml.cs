/*
 * A Xamarin.Forms content page whose XAML markup is compiled at build time and loaded when the
 * page is constructed.
 */
using System;
using QuavoNo.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Attendee {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttendeeDetailsView : ContentPage {
        public AttendeeDetailsView() {
            // Builds the elements declared in the markup; it must run before any code touches
            // them.
            InitializeComponent();
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e) {
        }

        private void scrollView_Scrolled(object sender, ScrolledEventArgs e) {
        }
    }
}
