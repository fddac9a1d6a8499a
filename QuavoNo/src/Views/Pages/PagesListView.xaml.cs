/*
 * Code-behind for a list page that swaps two action-bar labels as the scroll view moves, and sends
 * an analytics event when an expandable item opens. Scrolling past the "ScrollingLength" resource
 * fades in topLabel and hides bottomLabel. Scrolling back under 20 reverses this.
 */
using QuavoNo.Models;
using QuavoNo.Models.Enums;
using QuavoNo.ViewModels.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microsoft.AppCenter.Analytics;
using QuavoNo.Services.Analytics;
using QuavoNo.ViewModels;

namespace QuavoNo.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PagesListView : ContentPage
    {
        public PagesListView()
        {
            InitializeComponent();
        }

        private async void CollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {

        }

        async void ScrollView_Scrolled(object sender, ScrolledEventArgs e)
        {
            // ScrollY is truncated to int before comparing. Between 20 and the threshold neither
            // branch runs, so the labels keep their last state.
            if ((int)e.ScrollY > (double)Application.Current.Resources["ScrollingLength"])
            {
                // The fades are awaited one after another, so bottomLabel's visibility changes
                // only after its own fade ends.
                await (actionBar.FindByName("topLabel") as Label).FadeTo(1, 150);
                await (actionBar.FindByName("bottomLabel") as Label).FadeTo(0, 250);
                (actionBar.FindByName("bottomLabel") as Label).IsVisible = false;
            }
            else if ((int)e.ScrollY < 20)
            {
                await (actionBar.FindByName("topLabel") as Label).FadeTo(0, 250);
                await (actionBar.FindByName("bottomLabel") as Label).FadeTo(1, 150);
                (actionBar.FindByName("bottomLabel") as Label).IsVisible = true;
            }
        }

        void ExpandableView_StatusChanged(System.Object sender, Expandable.StatusChangedEventArgs e)
        {
            // Only expansions, not collapses, are reported, and only while this page is bound to a
            // PagesListViewModel.
            if (this.BindingContext is PagesListViewModel &&
                e.Status == Expandable.ExpandStatus.Expanded)
            {
                var expandableView = sender as Expandable.ExpandableView;

                if (expandableView != null)
                {
                    // The expanded view's ClassId tells which item was opened.
                    Locator.Instance.Resolve<IAnalyticService>().SendFlockAnalyticAsync(App.EventId, PageType.About,
                        expandableView.ClassId);
                }
            }
        }
    }
}
