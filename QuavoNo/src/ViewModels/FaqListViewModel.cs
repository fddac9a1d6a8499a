/*
 * Shows a list of FAQs sorted by question, narrowed to the tags passed in the navigation data and
 * searchable by question text. InitializeAsync picks the FAQs, keeps them in ReferenceResults as
 * the base for searching, and passes them to LoadData. The search command calls LoadData again
 * with each filtered result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using QuavoNo.Models;
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models.Faq;
using QuavoNo.ViewModels.Base;
using Xamarin.Forms;

namespace QuavoNo.ViewModels
{
    public class FaqListViewModel : BaseListViewModelBase<Faq>
    {
        public FaqListViewModel()
        {
        }

        public override string PageAnalytics { get { return "FAQ List View"; } }

        /// <summary>
        /// Replaces Collection with the items sorted by Question using the default string comparer,
        /// and sets ShowNoResults when nothing remains, so an empty search result shows the
        /// no-results state.
        /// </summary>
        public override void LoadData(IEnumerable<Faq> list)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            list = list.OrderBy(r => r.Question).ToList();
            Collection = new ObservableCollection<Faq>(list);
            ShowNoResults = !Collection.Any();
        }

        public override Task InitializeAsync(object navigationData)
        {
            try
            {
                AnalyticService.SendFlockAnalyticAsync(App.EventId, PageType.FaqDetails);

                var filteredList = new List<Faq>();
                // Any other navigation data leaves filteredList empty, so the page shows no
                // results.
                if (navigationData is NavigationModel<Faq> model)
                {
                    PageTitle = model.Title;
                    if (model.Tags != null && model.Tags.Any())
                    {
                        // Results are appended per tag; an FAQ matching two requested tags is then
                        // kept once.
                        foreach (var tag in model.Tags)
                        {
                            // Tag names match case-insensitively in the current culture: a
                            // requested tag "parking" selects an FAQ tagged "Parking".
                            var itemsByTag = model.Items.Where(faq => faq.Tags.Any(r => string.Equals(r.Name, tag, StringComparison.CurrentCultureIgnoreCase)));
                            filteredList.AddRange(itemsByTag);
                        }
                        filteredList = filteredList.Distinct().ToList();
                    }
                    else
                    {
                        filteredList.AddRange(model.Items);
                    }
                }

                // Stored before any search so that each query filters the full tag-filtered set,
                // not the previous search result.
                ReferenceResults = filteredList;
                LoadData(filteredList);

                // Wire up commands
                SearchCommand = new Command<string>(s =>
                {
                    var searchQuery = Search(s, ReferenceResults, new string[] { "Question" });
                    LoadData(searchQuery);
                });
            }
            catch (Exception ex)
            {
                // ignored
            }

            return base.InitializeAsync(navigationData);
        }
    }
}
