/*
 * Shows photo details in a carousel page; each time the current item changes, the handler rewrites
 * the view model's title as a position counter and sends an analytics event for the photo now
 * shown.
 */
using System;
using QuavoNo.Services.Analytics;
using QuavoNo.ViewModels.Base;
using QuavoNo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Photos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotosDetailsView : ContentPage
    {
        public PhotosDetailsView()
        {
            InitializeComponent();
        }

        void carouselView_CurrentItemChanged(System.Object sender, Xamarin.Forms.CurrentItemChangedEventArgs e)
        {
            var vm = BindingContext as PhotoDetailsViewModel;
            // Position is zero-based, so the first of five photos gives "1/5".
            vm.PageTitle = $"{carouselView.Position + 1}/{vm.Collection.Count}";
            // If the current item is not a PhotoModel, null is sent as the identifier.
            Locator.Instance.Resolve<IAnalyticService>().SendFlockAnalyticAsync(App.EventId, Models.Enums.PageType.SocialPhotoDetails, (e.CurrentItem as Models.PhotoModel)?.Identifier.ToString());
        }
    }
}
