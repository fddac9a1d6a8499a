/*
 * Fades between two action-bar labels as the collection view scrolls: past a resource-defined
 * threshold the top label shows and the bottom hides, and back at offset zero the reverse happens.
 */
using Xamarin.Forms;

namespace QuavoNo.Views.Notification
{
    public partial class NotificationsView : ContentPage
    {
        public NotificationsView()
        {
            InitializeComponent();
            collectionView.Scrolled += CollectionView_ScrolledAsync;
        }

        async void CollectionView_ScrolledAsync(object sender, ItemsViewScrolledEventArgs e)
        {
            // The int cast truncates, so an offset of 0.6 counts as zero; offsets between zero and
            // the threshold change nothing. The resource must hold a double, or the cast throws.
            if ((int)e.VerticalOffset > (double)Application.Current.Resources["ScrollingLength"])
            {
                var topLabel = actionBar.FindByName("topLabel") as Label;
                await topLabel.FadeTo(1, 150);
                var bottomLabel = actionBar.FindByName("bottomLabel") as Label;
                await bottomLabel.FadeTo(0, 250);
                // Set only after the fade-out completes.
                bottomLabel.IsVisible = false;
            }
            else if ((int)e.VerticalOffset == 0)
            {
                var topLabel = actionBar.FindByName("topLabel") as Label;
                await topLabel.FadeTo(0, 250);
                var bottomLabel = actionBar.FindByName("bottomLabel") as Label;
                await bottomLabel.FadeTo(1, 150);
                bottomLabel.IsVisible = true;
            }
        }
    }
}
