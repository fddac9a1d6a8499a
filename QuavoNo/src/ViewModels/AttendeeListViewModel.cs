/*
 * Lists the attendees of one event, ordered by first name. InitializeAsync reads the event id and
 * title from a NavigationModel<string>. If the user has opted in, it loads at once; otherwise it
 * asks them to opt in, and closes and goes back if they decline. Loading shows any offline copy
 * first, or the async fetch when none is stored, then fetches again and redraws. Every load stores
 * the full list in ReferenceResults, which the search command filters by FullName before passing
 * the result to LoadData.
 */
using AsyncAwaitBestPractices;
using QuavoNo.Interfaces;
using QuavoNo.Managers.Events.Attendee;
using QuavoNo.Models;
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models.Attendee;
using QuavoNo.ViewModels.Base;
using Humanizer;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QuavoNo.ViewModels
{
    public class AttendeeListViewModel : BaseListViewModelBase<AttendeeModel>
    {
        private readonly IEventAttendeeManager _eventAttendeeManager;
        /// <summary>
        /// Set from the navigation data in InitializeAsync and reused by RefreshCommand; it is
        /// empty until then.
        /// </summary>
        private string _eventId;

        public AttendeeListViewModel(IEventAttendeeManager eventAttendeeManager)
        {
            _eventAttendeeManager = eventAttendeeManager;
            _eventId = string.Empty;
        }

        /// <summary>
        /// Sorts by FirstName, blanks repeated Key values and publishes a new Collection. A null
        /// list only switches to the empty state and leaves the previous Collection in place.
        /// </summary>
        public override void LoadData(IEnumerable<AttendeeModel> list)
        {
            if (list != null)
            {
                HashSet<string> seenKeys = new HashSet<string>();
                // Materialising the sorted list means the loop and the Collection below work on
                // the same objects, even when a lazy sequence is passed in, so the Key changes are
                // kept.
                list = list.OrderBy(r => r.FirstName).ToList();
                foreach (var item in list)
                {
                    // Items with a repeated Key get an empty Key, and later items keep their own
                    // Key, so several items can end up sharing the empty Key. Keys blanked by an
                    // earlier load of the same items are given back first.
                    item.ResetKey();
                    // Traced on Keys A, A, B, A in sorted order, the result is A, "", B, "".
                    // OrderBy is stable, so among equal first names the incoming order decides
                    // which item keeps the Key.
                    if (seenKeys.Contains(item.Key))
                    {
                        item.Key = "";
                    }

                    seenKeys.Add(item.Key);
                }
                // Sorting the already sorted list leaves its order as it is. Assigning a new
                // ObservableCollection replaces the bound collection rather than editing it.
                Collection = new ObservableCollection<AttendeeModel>(list.OrderBy(r => r.FirstName).ToList());
                ShowNoResults = !Collection.Any();
            }
            else
            {
                ShowNoResults = true;
            }
            // Both a null and an empty list give the Empty state; otherwise State goes to None,
            // which also clears the Loading state set by the refresh and initialise paths.
            State = ShowNoResults ? Xamarin.Forms.StateSquid.State.Empty : Xamarin.Forms.StateSquid.State.None;
        }

        private async Task RefreshEventAttendeeList()
        {
            // Uses the async fetch whatever was shown before, and overwrites ReferenceResults and
            // the list, so its result replaces the first data LoadEventAttendees showed.
            var result = (await _eventAttendeeManager.GetEventAttendeesAsync(EventId)).Select(r => new AttendeeModel(r)).ToList();
            ReferenceResults = result;
            LoadData(result);
        }

        public ICommand RefreshCommand
        {
            get
            {
                // A new Command is built on each read of the property. LoadEventAttendees catches
                // its own errors, so IsBusy is cleared whether or not loading succeeds.
                return new Command(async () =>
                {
                    IsBusy = true;
                    State = Xamarin.Forms.StateSquid.State.Loading;
                    await LoadEventAttendees(_eventId);
                    IsBusy = false;
                });
            }
        }

        /// <summary>
        /// If offline data has items it is shown; otherwise the async fetch is awaited first. In
        /// either case RefreshEventAttendeeList then runs. Any exception is sent to Crashes and
        /// swallowed, so the caller sees no failure.
        /// </summary>
        public async Task LoadEventAttendees(string eventId)
        {
            try
            {
                var offline_data = _eventAttendeeManager.GetEventAttendeesOffline(eventId);

                var results = offline_data.Any()
                    ? offline_data.Select(r => new AttendeeModel(r)).ToList()
                    : (await _eventAttendeeManager.GetEventAttendeesAsync(eventId)).Select(r => new AttendeeModel(r)).ToList();

                ReferenceResults = results;
                LoadData(results);
                await RefreshEventAttendeeList();
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                return;
            }
        }


        public ICommand GotoAttendeeDetailsCommand
        {
            get
            {
                // The tapped attendee's IdAnimation is stored in SelectedId before the details
                // view is opened with that attendee as navigation data.
                return new Command<AttendeeModel>(async (attendeeModel) =>
                {
                    SelectedId = attendeeModel.IdAnimation;
                    await NavigationService.NavigateToAsync<AttendeeDetailsViewModel>(attendeeModel);
                });
            }
        }

        public override string PageAnalytics => "Attendees List View";

        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                // Navigation data that is not a NavigationModel<string> leaves the page untouched:
                // no loading state, no title and no SearchCommand.
                var data = navigationData as NavigationModel<string>;
                if (data != null)
                {
                    AnalyticService.SendFlockAnalyticAsync(App.EventId, PageType.Attendee, "");
                    IsBusy = true;
                    State = Xamarin.Forms.StateSquid.State.Loading;
                    PageTitle = data.Title;
                    SetGridName(PageTitle);
                    _eventId = data.Item;
                    var optedIn = _eventAttendeeManager.IsAttendeeOptIn(_eventId);
                    if (optedIn)
                    {
                        // Execute starts the async lambda without waiting for it, so
                        // InitializeAsync goes on to set SearchCommand while the list may still be
                        // loading.
                        RefreshCommand.Execute(null);
                    }
                    else
                    {
                        // A true answer opts the user in through the manager and then loads; a
                        // false answer closes and navigates back.
                        var shouldOptIn = await OpenGenericPopupWithConfirmation("Hi!", "Would you like to be shown on the Attendees list so that other ones could contact you?", "Don't show me", "Yes, show me");

                        if (shouldOptIn)
                        {
                            await _eventAttendeeManager.OptInAttendee(_eventId);
                            RefreshCommand.Execute(null);
                        }
                        else
                        {
                            CloseCommand.Execute(null);
                            GoBackCommand.Execute(null);
                        }
                    }

                    // Searches always start from ReferenceResults, the last full load, not from
                    // the filtered Collection. The command is set even when the user declined to
                    // opt in.
                    SearchCommand = new Command<string>((s) =>
                    {
                        var results = Search(s, ReferenceResults, "FullName");
                        LoadData(results);
                    });
                }
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                await OpenGenericPopupModal(e, "");
            }
        }
    }
}
