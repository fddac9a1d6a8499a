/*
 * Lists organizations passed in through a NavigationModel, optionally narrowed to a set of tag
 * names, ordered by the page's PageOrderBy and searchable by name. InitializeAsync builds the full
 * list once and stores it in ReferenceResults. SearchCommand filters that stored list, so each
 * search starts from all organizations rather than from the previous results. LoadData sorts the
 * items, blanks repeated Key values so only the first item with a given key keeps it, and
 * publishes a new Collection, setting ShowNoResults when nothing is shown.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Managers;
using QuavoNo.Models;
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models.Customizations;
using QuavoNo.Models.Models.Organization;
using QuavoNo.ViewModels.Base;
using QuavoNo.Models.Models;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;

namespace QuavoNo.ViewModels
{
    public class OrganizationListViewModel : BaseListViewModelBase<OrganizationModel>
    {
        /// <summary>
        /// Gets the analytics string for the page
        /// </summary>
        public override string PageAnalytics => "Organization List View";

        #region Commands

        public ICommand GotoOrganizationDetailsCommand => new Command<OrganizationModel>(async (OrganizationModel model) =>
        {
            // SelectedId is set from the model's IdAnimation before navigating to the details
            // page.
            SelectedId = model.IdAnimation;
            await NavigationService.NavigateToAsync<OrganizationDetailsViewModel>(model);
        });

        #endregion

        #region Constructors

        public OrganizationListViewModel()
        {
        }

        #endregion


        #region Overrides

        /// <inheritdoc />
        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                var watch = new Stopwatch();
                watch.Start();
                AnalyticService.SendFlockAnalyticAsync(App.EventId, PageType.Organization, "");
                var list = new List<OrganizationModel>();
                // Any other navigationData leaves the list empty, so the page shows its no-results
                // state.
                if (navigationData is NavigationModel<Organization> navigationModel)
                {
                    PageTitle = navigationModel.Title;
                    PageOrderBy = navigationModel.PageOrderBy;
                    
                    SetGridName(PageTitle);
                    if (navigationModel.Tags != null && navigationModel.Tags.Any())
                    {
                        // Each tag adds its matches separately; an organization with two requested
                        // tags is then kept once.
                        foreach (var tag in navigationModel.Tags)
                        {
                            // Filter by tag
                            var matches = navigationModel.Items.Where(
                                org => org.Tags.Any(r => string.Equals(r.Name, tag, StringComparison.CurrentCultureIgnoreCase)));
                            // Tag names match case-insensitively in the current culture, so a
                            // requested "music" matches a tag named "Music". The list grows in tag
                            // order, then in source order within each tag.
                            list.AddRange(matches.Select(organization => new OrganizationModel(organization)));
                        }
                        list = list.DistinctBy(r => r.Id).ToList();
           
                    }
                    else
                    {
                        list.AddRange(navigationModel.Items.Select(organization => new OrganizationModel(organization)));
                    }
                }

                // ReferenceResults keeps the full, unsorted list that every search filters.
                ReferenceResults = list;

                LoadData(list);

                // Searches the Name property over ReferenceResults and sends the results through
                // LoadData, so sorting and key blanking apply to them too.
                SearchCommand = new Command<string>(s =>
                {
                    var result = Search(s, ReferenceResults, nameof(OrganizationModel.Name));
                    LoadData(result);
                });

                // Writes the elapsed load time in milliseconds to the console.
                Console.WriteLine("Hello world " + watch.ElapsedMilliseconds);
                watch.Stop();
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                await OpenGenericPopupModal(e, "", ModalType.Error);
            }
        }

        public override void LoadData(IEnumerable<OrganizationModel> list)
        {
            if (list != null)
            {
                var keys = new HashSet<string>();
                // Any other PageOrderBy value keeps the incoming order.
                switch (PageOrderBy)
                {
                    case PageOrderBy.Alphabetical:
                        list = list.OrderBy(r => r.Name).ToList();
                        break;
                    case PageOrderBy.OrderIndex:
                        list = list.OrderBy(r => r.OrderIndex).ToList();
                        break;
                }

                foreach (var item in list)
                {
                    // Keys blanked by an earlier load of the same items are given back first.
                    item.ResetKey();
                    // After sorting, only the first item with each Key keeps it; keys A, A, B
                    // become A, "", B. The blank key is also added to the set, so later blanks
                    // stay blank.
                    if (keys.Contains(item.Key))
                    {
                        item.Key = "";
                    }

                    keys.Add(item.Key);
                }

                Collection = new ObservableCollection<OrganizationModel>(list);
                ShowNoResults = !Collection.Any();
            }
            else
            {
                // A null list leaves Collection as it was and only switches on the no-results
                // state.
                ShowNoResults = true;
            }
        }

        #endregion

        #region Methods

        #endregion
    }
}
