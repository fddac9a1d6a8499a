/*
 * Lists pages from a NavigationModel<Page> payload, sorted by Title and searchable by Title.
 * InitializeAsync narrows the pages to those carrying any of the requested tags, keeps that set in
 * ReferenceResults and fills Collection through LoadData. The search command filters
 * ReferenceResults again on each query, so searches never compound. Any other payload leaves the
 * list empty and shows the no-results view. The base InitializeAsync runs afterwards, even after
 * an error popup.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuavoNo.Models;
using QuavoNo.Models.Models.Page;
using QuavoNo.Enums;
using QuavoNo.ViewModels.Base;
using Microsoft.AppCenter.Crashes;

namespace QuavoNo.ViewModels
{
    public class PagesListViewModel : BaseListViewModelBase<Page>
    {
        #region Properties

        public override string PageAnalytics => "Pages List View";

        #endregion

        public PagesListViewModel()
        {
        }

        #region Methods

        /// <summary>
        /// A null list sets only ShowNoResults and keeps whatever Collection already holds.
        /// </summary>
        public override void LoadData(IEnumerable<Page> list)
        {
            if (list == null)
            {
                ShowNoResults = true;
                return;
            }

            // An empty list empties the collection, so the no-results view shows.
            if (list.Any())
            {
                Collection = new ObservableCollection<Page>(list.OrderBy(r => r.Title).ToList());
            }
            else
            {
                Collection = new ObservableCollection<Page>();
            }

            ShowNoResults = !Collection.Any();
        }

        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                AnalyticService.SendFlockAnalyticAsync(App.EventId, Models.Enums.PageType.Pages);
                var pages = new List<Page>();

                if (navigationData is NavigationModel<Page> data)
                {
                    PageTitle = data.Title;

                    SetGridName(PageTitle);
                    // Each tag adds its matches separately; a page carrying two of the requested
                    // tags is then kept once.
                    if (data.Tags != null && data.Tags.Any())
                    {
                        foreach (var tag in data.Tags)
                        {
                            // Tag names are compared ignoring case in the current culture.
                            var collection = data.Items.Where(page => page.Tags.Any(r =>
                                string.Equals(r.Name, tag, StringComparison.CurrentCultureIgnoreCase)));
                            pages.AddRange(collection);
                        }
                        // The repeats are the same instances taken from data.Items, so Distinct
                        // removes them even if Page only has reference equality.
                        pages = pages.Distinct().ToList();
                    }
                    else
                    {
                        pages.AddRange(data.Items);
                    }
                }

                ReferenceResults = pages;
                LoadData(pages);
                // Each query searches Title only and starts from ReferenceResults.
                SearchCommand = new Xamarin.Forms.Command<string>((s) =>
                {
                    var items = Search(s, ReferenceResults, new[] { nameof(Page.Title) });
                    LoadData(items);
                });
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                await OpenGenericPopupModal(e, "", ModalType.Error);
            }


            // This runs after the catch as well, so base initialization happens even when loading
            // failed.
            await base.InitializeAsync(navigationData);
        }
        #endregion
    }
}
