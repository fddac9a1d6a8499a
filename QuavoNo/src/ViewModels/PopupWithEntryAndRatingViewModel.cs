/*
 * Rating popup where the user picks a rating, enters text and saves both through the rating
 * manager resolved from Locator. The event, page and rating type come through the constructor,
 * along with any starting rating and text. A save needs a rating above zero; otherwise only
 * ErrorMessage is set. Success tells the caller whether the manager reported the save as done.
 */
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Enums;
using QuavoNo.Models;
using QuavoNo.Services.Http;
using QuavoNo.ViewModels.Base;
using Microsoft.AppCenter.Crashes;
using ReactiveUI;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace QuavoNo.ViewModels
{
    public class PopupWithEntryAndRatingViewModel : BasePopupViewModelBase
    {
        #region Properties
        private readonly string eventId;
        private readonly string pageId;
        private readonly FlockRatingType flockRatingType;
        private string _text;
        private int? _rating;

        public override string PageAnalytics => "Rating Popup View";

        /// <summary>
        /// Set to true only by a successful save and never reset within this class.
        /// </summary>
        public bool Success { get; set; }

        public string Text
        {
            get => _text;
            set
            {
                this.RaiseAndSetIfChanged(ref _text, value);
            }
        }

        public int? Rating
        {
            get => _rating;
            set
            {
                this.RaiseAndSetIfChanged(ref _rating, value);
            }
        } 
        #endregion

        public PopupWithEntryAndRatingViewModel(string eventId, string pageId, int? rating, FlockRatingType flockRatingType, string text)
        {
            this.eventId = eventId;
            this.pageId = pageId;
            this.Rating = rating;
            this.flockRatingType = flockRatingType;
            this.Text = text;
        }

        #region Methods
        private async Task SaveRatingOnline()
        {
            try
            {
                // Clears the message from an earlier attempt before validating again.
                ErrorMessage = string.Empty;
                // A null Rating makes this comparison false, so both no rating and zero lead to
                // the error message.
                if (Rating > 0)
                {
                    var success = await Locator.Instance.Resolve<Managers.Rating.IRatingManager>().SaveRating(eventId, Text, pageId, Rating, flockRatingType);
                    if (success)
                    {
                        Success = true;
                    }
                    // The popup closes once the save has finished, so Success is already set.
                    CloseCommand.Execute(null);
                }
                else
                {
                    ErrorMessage = "Please select a rating";
                }
            }
            catch (Exception ex)
            {
                // Errors are only reported; the popup stays open.
                Crashes.TrackError(ex);
            }

        }

        public IAsyncCommand SaveRatingCommand => new AsyncCommand(SaveRatingOnline);
         
        #endregion
    }
}
