/*
 * Turns navigation Photo items into PhotoModel entries for a grid and opens the detail view when
 * one is tapped. Each entry gets its list position as Id, which PhotoDetailsViewModel uses for its
 * counter title, along with a fresh unique animation key. The tap passes the whole Collection and
 * the tapped photo, so the detail view can move between all of them.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Models;
using QuavoNo.Models.Models.Photos;
using QuavoNo.ViewModels.Base;
using System.Windows.Input;
using System.Threading.Tasks;

namespace QuavoNo.ViewModels
{
    public class PhotosListViewModel : BaseListViewModelBase<PhotoModel>
    {
        #region Properties

        public override string PageAnalytics => "Photo List View";

        #endregion

        #region Methods

        public override Task InitializeAsync(object navigationData)
        {
            // Counts from zero, so the first photo gets Id 0 and the detail title shows 1/n for
            // it.
            int photoCounter = 0;
            AnalyticService.SendFlockAnalyticAsync(App.EventId, Models.Enums.PageType.Photo);
            if (navigationData is NavigationModel<Photo> data)
            {
                PageTitle = data.Title;

                SetGridName(PageTitle);
                foreach (var photo in data.Items)
                {
                    // Adds to the existing Collection rather than replacing it.
                    Collection.Add(new PhotoModel()
                    {
                        Id = photoCounter,
                        Photo = photo.PhotoUrl,
                        Description = photo.Description,
                        IdAnimation = $"photo{Guid.NewGuid()}",
                        Identifier = photo.Id
                    });
                    photoCounter++;
                }
            }
            else
            {
                // Any payload other than NavigationModel<Photo> adds nothing and shows the
                // no-results view.
                ShowNoResults = true;
            }
            return base.InitializeAsync(navigationData);
        }

        #endregion

        #region Commands

        public ICommand GotoDetailsPageCommand =>
            new AsyncCommand<PhotoModel>(async (photo) =>
            {
                // Records the tapped photo's animation key before navigating.
                SelectedId = photo.IdAnimation;

                await NavigationService.NavigateToAsync<PhotoDetailsViewModel>(new NavigationModel<PhotoModel>(Collection.ToList(), photo, "Photo"));
            });
        #endregion
    }
}
