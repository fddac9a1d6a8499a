/*
 * Swaps two labels inside actionBar as the collection view scrolls. Past a threshold taken from
 * app resources, topLabel fades in and bottomLabel fades out. Scrolling back to the top reverses
 * this.
 */
using System;
using QuavoNo.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using QuavoNo.Services;

namespace QuavoNo.Views.Organizations
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrganizationListView : ContentPage
    {
        public OrganizationListView()
        {
            InitializeComponent();
            // collectionView exists only after InitializeComponent, so the handler is attached
            // here.
            collectionView.Scrolled += CollectionView_ScrolledAsync;
        }

        private async void CollectionView_ScrolledAsync(object sender, ItemsViewScrolledEventArgs e)
        {
            // The resource must be stored as a double or this unboxing cast throws. Offsets
            // between zero and the threshold change nothing. Truncating to int makes an offset of
            // 0.9 count as zero.
            if ((int) e.VerticalOffset > (double) Application.Current.Resources["ScrollingLength"] )
            {
                await actionBar.FindByName<Label>("topLabel").FadeTo(1, 150);
                await actionBar.FindByName<Label>("bottomLabel").FadeTo(0, 250);
                // bottomLabel is hidden only after its fade-out finishes.
                actionBar.FindByName<Label>("bottomLabel").IsVisible = false;
            }
            else if ((int) e.VerticalOffset == 0)
            {
                await actionBar.FindByName<Label>("topLabel").FadeTo(0, 250);
                await actionBar.FindByName<Label>("bottomLabel").FadeTo(1, 150);
                actionBar.FindByName<Label>("bottomLabel").IsVisible = true;
            }
            
        }
    }
}
