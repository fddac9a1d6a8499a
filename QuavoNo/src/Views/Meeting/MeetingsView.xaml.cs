/*
 * Swaps which of two action-bar labels shows as the collection view scrolls past a threshold or
 * back near the top.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Meeting
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MeetingsView : ContentPage
	{
		public MeetingsView()
		{
			InitializeComponent();
			// Subscribe only after InitializeComponent, which creates collectionView from the
			// XAML.
			collectionView.Scrolled += CollectionView_Scrolled;
		}

		private void CollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
		{
			// Offsets between 20 and the ScrollingLength resource change nothing, so labels don't
			// flicker; an offset of 10 restores the bottom label.
			if ((int)e.VerticalOffset > (double)Application.Current.Resources["ScrollingLength"])
			{
				(actionBar.FindByName("topLabel") as Label).FadeTo(1, 150);
				(actionBar.FindByName("bottomLabel") as Label).FadeTo(0, 250);
				(actionBar.FindByName("bottomLabel") as Label).IsVisible = false;
			}
			else if ((int)e.VerticalOffset < 20)
			{
				(actionBar.FindByName("topLabel") as Label).FadeTo(0, 250);
				(actionBar.FindByName("bottomLabel") as Label).FadeTo(1, 150);
				(actionBar.FindByName("bottomLabel") as Label).IsVisible = true;
			}
		}
	}
}
