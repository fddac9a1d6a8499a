/*
 * Code-behind for a speaker details page: the constructor gives six lists their item templates,
 * and the appearing and disappearing overrides turn touch input on the rating view on and off.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using QuavoNo.Controls;
using QuavoNo.Models;
using QuavoNo.ViewModels;

using FFImageLoading.Forms;
using QuavoNo.Services;
using QuavoNo.Repository;

namespace QuavoNo.Views.Speakers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SpeakersDetailsView : ContentPage
    {
        bool labelExpanded = false;
        public SpeakersDetailsView()
        {
            InitializeComponent();
            // These two lists get templates built from factory methods, which create a fresh item
            // view on demand; the other four take templates returned ready-made.
            SocialMediaList.ItemTemplate = new DataTemplate(CreateSocialLinkTemplate);
            DatesList.ItemTemplate = new DataTemplate(CreateDateTemplate);
            SessionsList.ItemTemplate = CreateSessionItemTemplate();
            VideosList.ItemTemplate = CreateVideoItemTemplate();
            PhotosList.ItemTemplate = CreateSpeakerPhotoTemplate();
            DocumentsList.ItemTemplate = CreateDocumentLinkTemplate();
        }

        protected override void OnDisappearing()
        {
            // Touch is disabled here and re-enabled in OnAppearing, so the rating view only reacts
            // while the page is shown.
            ratingView.EnableTouchEvents = false;
            base.OnDisappearing();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ratingView.EnableTouchEvents = true;

            (actionBar.FindByName("bottomLabel") as Label).IsVisible = true;
            (actionBar.FindByName("bottomLabel") as Label).Text = "  ";
        }

        private void scrollView_Scrolled(object sender, ScrolledEventArgs e)
		{
        }

        void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {
        }
    }
}
