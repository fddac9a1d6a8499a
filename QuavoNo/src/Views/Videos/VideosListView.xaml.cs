/*
 * Swaps two labels in the page's action bar as the video list scrolls: past a scroll threshold the
 * top label fades in and the bottom label fades out and hides, and back at the top the reverse
 * happens.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Videos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VideosListView : ContentPage
    {
        public VideosListView()
        {
            InitializeComponent(); // This is reqired on all pages!!!

            // Every scroll event runs the handler below, so the labels track the list's current
            // offset.
            collectionView.Scrolled += CollectionView_ScrolledAsync;
        }

        private async void CollectionView_ScrolledAsync(object sender, ItemsViewScrolledEventArgs e)
        {
            // The app resource "ScrollingLength" must hold a double for this cast; offsets between
            // zero and that length change nothing.
            if ((int)e.VerticalOffset > (double)Application.Current.Resources["ScrollingLength"])
            {
                // Awaited in sequence, so the bottom label fades only after the top one finishes,
                // and is hidden once invisible.
                await (actionBar.FindByName("topLabel") as Label).FadeTo(1, 150);
                await (actionBar.FindByName("bottomLabel") as Label).FadeTo(0, 250);
                (actionBar.FindByName("bottomLabel") as Label).IsVisible = false;
            }
            else if ((int)e.VerticalOffset == 0)
            {
                // Truncation counts offsets below 1, such as 0.7, as the top.
                await (actionBar.FindByName("topLabel") as Label).FadeTo(0, 250);
                await (actionBar.FindByName("bottomLabel") as Label).FadeTo(1, 150);
                (actionBar.FindByName("bottomLabel") as Label).IsVisible = true;
            }
        }
    }
}
