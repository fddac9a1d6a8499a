/*
 * Lists videos from the navigation data, converting each Video into a VideoModel and keeping the
 * full set in ReferenceResults for Description search. Tapping a video sends an analytics event
 * and opens the web browser page with the video's URL and description.
 */
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Models;
using QuavoNo.ViewModels.Base;
using QuavoNo.Views;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace QuavoNo.ViewModels
{
    public class VideosListViewModel : BaseListViewModelBase<VideoModel>
    {

        public override string PageAnalytics => "Videos List View";

        public VideosListViewModel()
        {

        }

        /// <summary>
        /// A null list only sets ShowNoResults; an empty list replaces Collection with an empty
        /// one. In both cases the page stays open.
        /// </summary>
        public override void LoadData(IEnumerable<VideoModel> list)
        {
            if (list != null)
            {
                Collection = new ObservableCollection<VideoModel>(list);

                ShowNoResults = !Collection.Any();
            }
            else
            {
                ShowNoResults = true;
            }
        }

        /// <summary>
        /// The analytics call is not awaited, so navigation starts without waiting for it. The
        /// description becomes the browser page title, and the command can always execute.
        /// </summary>
        public ICommand GotoWebViewPageCommand => new AsyncCommand<VideoModel>(async (model) =>
        {
            AnalyticService.SendFlockAnalyticAsync(App.EventId, Models.Enums.PageType.Video, model.Id);

            await NavigationService.NavigateToAsync<WebBrowserViewModel>(
                new NavigationModel<string>(model.Url, model.Description)
                );

        }, (x) =>
        {
            return true;
        });


        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                // A page-level analytics event with an empty item id is sent on every
                // initialization. Navigation data of any other type yields an empty list.
                AnalyticService.SendFlockAnalyticAsync(App.EventId, Models.Enums.PageType.Video, "");

                var list = new List<VideoModel>();
                if (navigationData is NavigationModel<Models.Models.Videos.Video> model)
                {
                    PageTitle = model.Title;
                    SetGridName(PageTitle);

                    list.AddRange(model.Items.Select(video => new VideoModel(video)));

                }

                ReferenceResults = list;
                LoadData(list);

                SearchCommand = new Command<string>(s =>
                {
                    var results = Search(s, ReferenceResults, new[] { "Description" });
                    LoadData(results);
                });
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await OpenGenericPopupModal(ex, "", QuavoNo.Enums.ModalType.Error, "");
            }
        }

    }
}
