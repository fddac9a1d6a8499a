/*
 * Code-behind for the schedule list page, which keeps two pieces of view state current. Each time
 * the page appears, it recomputes whether the user has any subscribed sessions. While the list
 * scrolls, it swaps the action bar's top and bottom labels.
 */
using System.Linq;
using QuavoNo.Models;
using QuavoNo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Schedule
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScheduleListView : ContentPage
    {
        
        public ScheduleListView()
        {
            InitializeComponent();
            
            //? Handle when the CollectionView is scrolled
            collectionView.Scrolled += CollectionView_Scrolled;
        }

        protected override void OnAppearing() {
            base.OnAppearing();
            if(BindingContext is ScheduleListViewModel vm) {
                // False when there are no groups or no subscribed items. Skipped entirely unless
                // the binding context is a ScheduleListViewModel.
                vm.HasUserSessions = vm.GroupCollection.Any(r => r.Any(a => a.IsUserSubscribed));
            }
        }

        private void CollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            // Offsets between 20 and the ScrollingLength resource change nothing, so the labels
            // don't flicker near one threshold. With a threshold of 100, an offset of 150 shows
            // the top label.
            if((int) e.VerticalOffset > (double) Application.Current.Resources["ScrollingLength"]) {
                actionBar
                    .FindByName<Label>("topLabel")
                    .FadeTo(1, 150);
                actionBar
                    .FindByName<Label>("bottomLabel")
                    .FadeTo(0, 250);
                // The fades aren't awaited, so hiding takes effect at once, before the fade-out
                // finishes.
                actionBar
                    .FindByName<Label>("bottomLabel")
                    .IsVisible = false;
            }else if((int) e.VerticalOffset < 20) {
                actionBar
                    .FindByName<Label>("topLabel")
                    .FadeTo(0, 250);
                actionBar
                    .FindByName<Label>("bottomLabel")
                    .FadeTo(1, 150);
                actionBar
                .FindByName<Label>("bottomLabel")
                .IsVisible = true;
            }
        }
    }
}
