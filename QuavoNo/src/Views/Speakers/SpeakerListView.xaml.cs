/*
 * Swaps two action-bar labels as the collection view scrolls: the top label shows past an app-wide
 * threshold, and the bottom label returns at the very top.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Speakers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SpeakerListView : ContentPage
    {
        public SpeakerListView()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent, since collectionView only exists once the XAML
            // has loaded.
            collectionView.Scrolled += CollectionView_ScrolledAsync;
        }
        private async void CollectionView_ScrolledAsync(object sender, ItemsViewScrolledEventArgs e)
        {
            // The ScrollingLength resource must be a boxed double or this cast throws; offsets
            // between zero and it change nothing.
            if ((int)e.VerticalOffset > (double)Application.Current.Resources["ScrollingLength"])
            {
                await ((Label)actionBar.FindByName("topLabel")).FadeTo(1, 150);
                await ((Label)actionBar.FindByName("bottomLabel")).FadeTo(0, 250);
                ((Label)actionBar.FindByName("bottomLabel")).IsVisible = false;
            }
            else if ((int)e.VerticalOffset == 0)
            {
                // The int cast truncates, so any offset below one counts as the top.
                await ((Label)actionBar.FindByName("topLabel")).FadeTo(0, 250);
                await ((Label)actionBar.FindByName("bottomLabel")).FadeTo(1, 150);
                ((Label)actionBar.FindByName("bottomLabel")).IsVisible = true;
            }
        }
    }
}
