/*
 * Swaps two action-bar labels as the collection view scrolls: beyond a threshold taken from
 * application resources the top label appears and the bottom one hides, and only at the top do
 * they swap back.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.PDFs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PDFListView : ContentPage
    {
		public PDFListView()
        {
            InitializeComponent();
        }



        private async void CollectionView_ScrolledAsync(object sender, ItemsViewScrolledEventArgs e)
        {
            Dispatcher.BeginInvokeOnMainThread(() =>
            {

                // The offset is truncated first: with a threshold of 100, 150.7 becomes 150 and
                // switches the labels.
                if ((int)e.VerticalOffset > (double)Application.Current.Resources["ScrollingLength"])
                {
                    (actionBar.FindByName("topLabel") as Label).FadeTo(1, 150);
                    (actionBar.FindByName("bottomLabel") as Label).FadeTo(0, 250);
                    (actionBar.FindByName("bottomLabel") as Label).IsVisible = false;
                }
                else
                {
                    // Offsets between zero and the threshold change nothing; 0.4 truncates to 0
                    // and restores them.
                    if ((int)e.VerticalOffset == 0)
                    {
                        (actionBar.FindByName("topLabel") as Label).FadeTo(0, 250);
                        (actionBar.FindByName("bottomLabel") as Label).FadeTo(1, 150);
                        (actionBar.FindByName("bottomLabel") as Label).IsVisible = true;
                    }

                }
            });
        }
    }
}
