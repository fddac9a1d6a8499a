/*
 * Swaps two action-bar labels as the collection view scrolls: past a resource threshold the top
 * label shows and the bottom one hides, and back at the top the reverse happens.
 */
using QuavoNo.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Social
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SocialPostListView : ContentPage
    {
        public SocialPostListView()
        {
            InitializeComponent();
            // Hooked after InitializeComponent, which creates CollectionView.
            CollectionView.Scrolled += CollectionView_Scrolled;
        }

        private async void CollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            // The resource must be a boxed double or the cast throws; offsets between zero and the
            // threshold change nothing.
            if ((int)e.VerticalOffset > (double)Application.Current.Resources["ScrollingLength"])
            {
                await (actionBar.FindByName("topLabel") as Label).FadeTo(1, 150);
                await (actionBar.FindByName("bottomLabel") as Label).FadeTo(0, 250);
                (actionBar.FindByName("bottomLabel") as Label).IsVisible = false;
            }
            else if ((int)e.VerticalOffset == 0)
            {
                // Truncation makes an offset of 0.7 count as zero.
                await (actionBar.FindByName("topLabel") as Label).FadeTo(0, 250);
                await (actionBar.FindByName("bottomLabel") as Label).FadeTo(1, 150);
                (actionBar.FindByName("bottomLabel") as Label).IsVisible = true;
            }
        }
    }
}
