/*
 * Cross-fades two labels in the action bar as the attendee list scrolls. Past the ScrollingLength
 * resource, the top label appears and the bottom one fades out and hides; back at offset zero, the
 * reverse happens.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Attendee
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttendeeListView : ContentPage
    {
        public AttendeeListView()
        {
            InitializeComponent();

            // Subscribed after InitializeComponent, which assigns collectionView.
            collectionView.Scrolled += CollectionView_ScrolledAsync;
        }

        async void CollectionView_ScrolledAsync(object sender, ItemsViewScrolledEventArgs e)
        {
            // The resource must be a boxed double, or the unboxing cast throws; offsets between
            // zero and the threshold change nothing.
            if ((int)e.VerticalOffset > (double)Application.Current.Resources["ScrollingLength"])
            {
                await (actionBar.FindByName("topLabel") as Label).FadeTo(1, 150);
                await (actionBar.FindByName("bottomLabel") as Label).FadeTo(0, 250);

                (actionBar.FindByName("bottomLabel") as Label).IsVisible = false;
            }
            else if ((int)e.VerticalOffset == 0)
            {
                await (actionBar.FindByName("topLabel") as Label).FadeTo(0, 250);
                await (actionBar.FindByName("bottomLabel") as Label).FadeTo(1, 150);

                (actionBar.FindByName("bottomLabel") as Label).IsVisible = true;
            }
        }
    }
}
