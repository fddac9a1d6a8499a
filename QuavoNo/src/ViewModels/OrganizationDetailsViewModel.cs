/*
 * Shows one organization and lets the user rate it. InitializeAsync takes the OrganizationModel
 * passed in navigation, reports a page view, and reads any stored rating and comment from the
 * rating manager. OpenRatingCommand opens a popup seeded with those values and keeps the result in
 * Rating and _ratingComment for the next opening.
 */
using QuavoNo.Enums;
using QuavoNo.Managers.Rating;
using QuavoNo.Models;
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models;
using QuavoNo.ViewModels.Base;
using System;
using System.Threading.Tasks;
using AsyncAwaitBestPractices.MVVM;
using Microsoft.AppCenter.Crashes;

namespace QuavoNo.ViewModels
{
    public class OrganizationDetailsViewModel : BaseDetailsViewModelBase<OrganizationModel>
    {
        #region Commands

        public IAsyncCommand OpenRatingCommand => new AsyncCommand(async () =>
        {
            try
            {
                var rating = await OpenGenericPopupWithQuestionAndRating(App.EventId, Detail.Id, Rating, FlockRatingType.Organization, _ratingComment);
                // A null result clears only the comment; the previous Rating is kept.
                if (rating != null)
                {
                    Rating = rating.Rating;
                    _ratingComment = rating.Comment;
                }
                else
                {
                    _ratingComment = string.Empty;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                // Besides being tracked, the error is shown to the user in an error popup.
                await OpenGenericPopupModal(ex, "", ModalType.Error);
            }
        });

        #endregion

        #region Constants & Variables

        /// <summary>
        /// Kept between popup openings so the user's earlier comment is pre-filled.
        /// </summary>
        private string _ratingComment;

        #region Public Property

        /// <summary>
        /// Gets the analytics string for the page
        /// </summary>
        public override string PageAnalytics => "Organization Details View";

        #endregion

        #endregion

        #region Constructors
        private readonly IRatingManager ratingManager;
        public OrganizationDetailsViewModel(IRatingManager ratingManager)
        {
            this.ratingManager = ratingManager;
            _ratingComment = string.Empty;
        }

        #endregion

        #region Methods
        /// <inheritdoc />
        public override Task InitializeAsync(object navigationData)
        {
            // Detail.Id is read on the following lines, so navigationData must be an
            // OrganizationModel.
            Detail = navigationData as OrganizationModel;
            AnalyticService.SendFlockAnalyticAsync(App.EventId, PageType.Organization, Detail.Id);
            PageTitle = Detail?.FullName;
            // The stored rating is read synchronously; its Comment and Rating seed the popup
            // opened by OpenRatingCommand.
            var rating = ratingManager.GetRating(App.EventId, Detail.Id, FlockRatingType.Organization);
            _ratingComment = rating.Comment;
            Rating = rating.Rating;

            if (Detail != null)
            {
                PageTitle = Detail.FullName;
            }

            return base.InitializeAsync(navigationData);
        }

        #endregion
    }
}
