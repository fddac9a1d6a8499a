/*
 * Code-behind for the FAQ page that reacts to two events: scrolling past a shared resource
 * threshold fades the action bar's top label in and hides the bottom one, returning to the very
 * top reverses that, and expanding an entry sends an analytics event.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using QuavoNo.ViewModels.Base;
using QuavoNo.Services.Analytics;
using QuavoNo.Models.Enums;
using QuavoNo.ViewModels;

namespace QuavoNo.Views.Faq
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FaqListView : ContentPage
    {
        public FaqListView()
        {
            InitializeComponent();
        }

        private async void CollectionView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
        }

        private async void ScrollView_Scrolled(object sender, ScrolledEventArgs e)
        {
            // ScrollY is truncated to int, and between zero and the threshold neither branch runs,
            // so the labels keep their last state; with a threshold of 100, a scroll to 50 changes
            // nothing.
            if ((int)e.ScrollY > (double)Application.Current.Resources["ScrollingLength"])
            {
                // Each fade is awaited, so they run in turn and the label is hidden only after its
                // fade ends.
                await (actionBar.FindByName("topLabel") as Label).FadeTo(1, 150);
                await (actionBar.FindByName("bottomLabel") as Label).FadeTo(0);
                (actionBar.FindByName("bottomLabel") as Label).IsVisible = false;

            }
            else if ((int)e.ScrollY == 0)
            {
                await (actionBar.FindByName("topLabel") as Label).FadeTo(0);
                await (actionBar.FindByName("bottomLabel") as Label).FadeTo(1, 150);
                (actionBar.FindByName("bottomLabel") as Label).IsVisible = true;
            }
        }

        private void ExpandableView_StatusChanged(object sender, Expandable.StatusChangedEventArgs e)
        {
            // Reporting happens only under a FaqListViewModel binding context; any other context,
            // or null, stops here.
            if (!(BindingContext is FaqListViewModel))
                return;

            if (e.Status == Expandable.ExpandStatus.Expanded)
            {
                if (sender is Expandable.ExpandableView expandedView)
                {
                    // Each opening of an entry is reported, and ClassId carries the entry's Id from
                    // the item template binding.
                    Locator.Instance.Resolve<IAnalyticService>().SendFlockAnalyticAsync(App.EventId, PageType.FAQ, expandedView.ClassId);
                }
            }
        }
    }
}
