/*
 * Shows a list of speakers. It is built from a NavigationModel<Speaker> that can filter by tags,
 * and it supports search. InitializeAsync turns the navigation items into SpeakerModel instances,
 * keeps the full set in ReferenceResults and passes it to LoadData. LoadData sorts by PageOrderBy,
 * gives each first-letter key only to the first speaker carrying it, and publishes Collection. The
 * search command reruns LoadData on a filtered copy of ReferenceResults, so each search starts
 * again from the full list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Models;
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models.Speakers;
using QuavoNo.ViewModels.Base;
using Microsoft.AppCenter.Crashes;
using ReactiveUI.Fody.Helpers;
using Xamarin.Forms;

namespace QuavoNo.ViewModels
{
    public class SpeakerListViewModel : BaseListViewModelBase<SpeakerModel>
    {
        public SpeakerListViewModel() { }
        public override string PageAnalytics => "Speaker List View";

        [Reactive] public bool ShowKeys { get; set; }

        /// <summary>
        /// Rebuilds Collection from list. Alphabetical sorts by FirstName, OrderIndex by
        /// OrderIndex, and any other value keeps the incoming order. A null or empty list sets
        /// ShowNoResults.
        /// </summary>
        public override void LoadData(IEnumerable<SpeakerModel> list)
        {
            if (list != null)
            {
                var keys = new HashSet<string>();
                switch (PageOrderBy)
                {
                    case Models.Models.Customizations.PageOrderBy.Alphabetical:
                        list = list.OrderBy(r => r.FirstName).ToList();
                        break;
                    case Models.Models.Customizations.PageOrderBy.OrderIndex:
                        list = list.OrderBy(r => r.OrderIndex).ToList();
                        break;
                }
                
                foreach (var speaker in list)
                {
                    // Keys blanked by an earlier load of the same items are given back first.
                    speaker.ResetKey();
                    // Only the first speaker with a given key keeps it, so the view shows one
                    // index header per key. For example, Adam then Anna both have key "A", and
                    // Anna's key is blanked.
                    if (keys.Contains(speaker.Key))
                        speaker.Key = "";
                    keys.Add(speaker.Key);
                }

                Collection = new ObservableCollection<SpeakerModel>(list);
                ShowNoResults = !Collection.Any();
            }
            else
            {
                ShowNoResults = true;
            }
        }
        /// <summary>
        /// SelectedId is recorded before navigating. The SpeakerModel itself is the navigation
        /// data, which SpeakerDetailsViewModel reads as its Detail.
        /// </summary>
        public ICommand GotoSpeakerDetailsCommand => new AsyncCommand<SpeakerModel>(async model =>
        {
            SelectedId = model.IdAnimation;
            await NavigationService.NavigateToAsync<SpeakerDetailsViewModel>(model);
        });

        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                AnalyticService.SendFlockAnalyticAsync(App.EventId, PageType.Speaker, "");

                var speakers = new List<SpeakerModel>();
                // If the data is not a NavigationModel<Speaker>, speakers stays empty and the page
                // shows no results.
                if (navigationData is NavigationModel<Speaker> model)
                {
                    PageOrderBy = model.PageOrderBy;

                    // Index keys are hidden only for OrderIndex ordering; any other ordering shows
                    // them.
                    switch (PageOrderBy)
                    {
                        case Models.Models.Customizations.PageOrderBy.Alphabetical:
                            ShowKeys = true;
                            break;
                        case Models.Models.Customizations.PageOrderBy.OrderIndex:
                            ShowKeys = false;
                            break;
                        default:
                            ShowKeys = true;
                            break;
                    }

                    PageTitle = model.Title;
                    SetGridName(PageTitle);
                    if (model.Tags != null && model.Tags.Any())
                    {
                        foreach (var tag in model.Tags)
                        {
                            // Speakers are gathered once per tag; a speaker carrying several of the
                            // requested tags is then kept once.
                            var list = model.Items.Where(speaker =>
                                speaker.Tags.Any(r => string.Equals(r.Name, tag, StringComparison.CurrentCultureIgnoreCase)));
                            speakers.AddRange(list.Select(speaker => new SpeakerModel(speaker, model.Timezone)));
                        }
                        speakers = speakers.DistinctBy(r => r.Id).ToList();
                    }
                    else
                    {
                        speakers.AddRange(model.Items.Select(speaker => new SpeakerModel(speaker, model.Timezone)));
                    }
                }

                // The unfiltered speakers are kept as the base for every later search.
                ReferenceResults = speakers;

                LoadData(speakers);
                // The search command is assigned only after the first load. Each query matches on
                // FullName against ReferenceResults and replaces Collection through LoadData.
                SearchCommand = new Command<string>((s) =>
                {
                    var list = Search(s, ReferenceResults, "FullName");
                    LoadData(list);
                });
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                await OpenGenericPopupModal(e, "", ModalType.Error, "", false);
            }
        }
    }
}
