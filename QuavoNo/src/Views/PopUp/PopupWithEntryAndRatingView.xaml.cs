/*
 * Shows a popup that collects a star rating and a comment and hands them back when it closes. The
 * constructor builds a view model from the event, page, starting rating, rating type and text, and
 * binds to it. Touch on the rating control is enabled only while the page is shown.
 */
using QuavoNo.Enums;
using QuavoNo.Models.Models;
using QuavoNo.ViewModels;
using Rg.Plugins.Popup.Pages;
using System;
using System.CodeDom.Compiler;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupWithEntryAndRatingView : PopupPage
    {
        readonly PopupWithEntryAndRatingViewModel _popupWithEntryAndRatingViewModel;
        
        /// <summary>
        /// Raised only from OnDisappearing, so a caller must subscribe before the popup closes to
        /// get the BaseRating or null.
        /// </summary>
        public event EventHandler<BaseRating> CallbackEvent;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ratingView.EnableTouchEvents = true;
        }
        
        public PopupWithEntryAndRatingView(string eventId, string pageId, int? rating, FlockRatingType flockRatingType, string text)
        {
            InitializeComponent();
            _popupWithEntryAndRatingViewModel = new PopupWithEntryAndRatingViewModel(eventId, pageId, rating, flockRatingType, text);
            this.BindingContext = _popupWithEntryAndRatingViewModel;
        }

        protected override void OnDisappearing()
        {
            // Fires on every close, Cancel included, so callers must not treat it as a confirmed
            // rating. With no star chosen, Rating is null and the callback passes null.
            CallbackEvent?.Invoke(this, _popupWithEntryAndRatingViewModel.Rating.HasValue ? new BaseRating
            {
                Rating = _popupWithEntryAndRatingViewModel.Rating.Value,
                Comment = _popupWithEntryAndRatingViewModel.Text
            } : null);
            // Turned off after the callback so touches on the rating control are ignored until
            // OnAppearing turns them back on.
            ratingView.EnableTouchEvents = false;
            base.OnDisappearing();
        }


    }
}
