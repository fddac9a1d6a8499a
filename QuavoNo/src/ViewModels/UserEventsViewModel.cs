/*
 * Lists the signed-in user's events and takes a tapped event through access checks, sign-in and
 * registration before opening the event detail grid. InitializeAsync fills the list from the
 * manager's offline events when there are any, otherwise from the online call; RefreshCommand
 * always reloads online. Both LoadEvents overloads sort by newest start date, set each item's
 * favorite flag from the manager and set the page State. A tap runs CheckEventDetails, then
 * GotoEventGridView, then CheckUserEventRegistration, and for unregistered users
 * CheckAttendeeStatusAsync. ReferenceResults holds the unfiltered list that search filters
 * against.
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
using QuavoNo.Managers.Events;
using QuavoNo.Models;
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models.Events;
using QuavoNo.ViewModels.Base;
using QuavoNo.ViewModels.SignUp;
using Xamarin.Forms;
using Xamarin.Forms.StateSquid;

namespace QuavoNo.ViewModels
{
    public class UserEventsViewModel : BaseListViewModelBase<EventsModel>
    {
        #region Fields

        /// <summary>
        /// Single source for favorites, unlock state, registration and both offline and online
        /// event loading.
        /// </summary>
        protected readonly IEventManager _eventManager;

        #endregion

        // ---------------------------- Properties ---------------------------

        public override string PageAnalytics => "My Events List View";

        // ---------------------------- Init Method ---------------------------
        
        public UserEventsViewModel(IEventManager eventManager)
        {
            _eventManager = eventManager;
            PageTitle = "My Events";
        }

        #region Commands

        // favorites
        public ICommand FavoriteCommand => new Command<EventsModel>(async @event =>
        {
            try
            {
                // A false result shows nothing; only an exception reaches the error popup below.
                var success = _eventManager.FavoriteEvent(@event);
                if (success)
                {
                    await OpenGenericPopupModal(null,
                        $"Nice, this has been saved under My Events",
                        ModalType.Success);
                }
            }
            catch (Exception ex)
            {
                await OpenGenericPopupModal(ex, "", ModalType.Error);
            }
        });

        public ICommand UnFavoriteCommand => new Command<EventsModel>(async @event =>
        {
            try
            {
                // Any exception from the manager or the popup is caught and ignored, so a failed
                // removal gives no feedback.
                var success = _eventManager.UnFavoriteEvent(@event);
                if (success)
                {
                    await OpenGenericPopupModal(null,
                        $"has been removed from your list of events",
                        ModalType.Success);
                }
            }
            catch (Exception)
            {
            }
        });

        protected async Task CheckEventDetails(EventsModel @event)
        {
            // A null event gives a null AccessType, which matches no case, so the tap does
            // nothing; any other AccessType value is also ignored.
            switch (@event?.AccessType)
            {
                case AccessType.Public:
                    await GotoEventGridView(@event);
                    break;

                case AccessType.Password:
                    // Unlock is checked in three steps, each cheaper than the next: the flag on
                    // this model, then the manager's stored unlock for the Id, and only then a
                    // prompt.
                    if (@event.IsEventUnlocked is true)
                    {
                        await GotoEventGridView(@event);
                        break;
                    }

                    if (_eventManager.IsEventUnlocked(@event.Id))
                    {
                        await GotoEventGridView(@event);
                        break;
                    }

                    var password = await OpenGenericPopupWithQuestion(@event.Title,
                        "Please, enter the access password for this event", @event.Password);

                    // The comparison ignores case, so an entry of "GALA" matches a stored "gala".
                    if (@event.Password.Equals(password, StringComparison.InvariantCultureIgnoreCase))
                    {
                        var success = _eventManager.UnlockEvent(@event.Id);
                        // If the manager cannot record the unlock, the user is neither navigated
                        // nor shown an error.
                        if (success)
                        {
                            // Setting the flag on the model lets the next tap on this same item
                            // skip both the manager lookup and the prompt.
                            @event.IsEventUnlocked = true;
                            await GotoEventGridView(@event);
                        }
                    }
                    else
                    {
                        // The user stays on the list and can tap again to retry.
                        ErrorText = "Incorrect access password, please try again";
                        break;
                    }

                    break;


                case AccessType.Private:
                    await OpenGenericPopupModal(null, "Private events cannot be accessed in the app",
                        ModalType.Error);
                    break;
            }
        }

        protected async Task CheckAttendeeStatusAsync(EventsModel @event, List<Answer> answers = null)
        {
            // A null answers list selects the manager overload that takes no answers.
            var attendee = await (answers == null ? _eventManager.RegisterUserToEvent(@event) : _eventManager.RegisterUserToEvent(@event, answers));
            if (attendee != null)
            {
                // Four statuses set a push-notification tag from the attendee id and open the
                // detail grid, and Declined and Waiting show a popup. A null attendee or any other
                // status leaves the user on the list with no message.
                switch (attendee.AttendeeStatus)
                {
                    case AttendeeStatus.Confirmed:
                    case AttendeeStatus.Invited:
                    case AttendeeStatus.CheckedIn:
                    case AttendeeStatus.WaitingPayment:
                        await Helper.SetPushNotificationTagAsync(attendee.EventAttendeeId);
                        await NavigationService.NavigateToAsync<EventDetailsGridViewModel>(
                            new NavigationModel<EventsModel>(@event, @event.Timezone));
                        break;
                    case AttendeeStatus.Declined:
                        await OpenGenericPopupModal(null,
                            "Your event registration has been declined. Please contact support",
                            ModalType.Error);
                        break;
                    case AttendeeStatus.Waiting:
                        await OpenGenericPopupModal(null, "You have been placed on the waiting list.",
                            ModalType.Error);
                        break;
                }
            }
        }

        /// <summary>
        /// Already registered users open the details directly, with no new registration call.
        /// </summary>
        protected virtual async Task CheckUserEventRegistration(EventsModel @event)
        {
            if (_eventManager.IsUserRegisteredToEvent(@event.Id))
            {
                await NavigationService.NavigateToAsync<EventDetailsGridViewModel>(
                    new NavigationModel<EventsModel>(@event, @event.Timezone));
            }
            else
            {
                await CheckAttendeeStatusAsync(@event);
            }
        }

        private async Task GotoEventGridView(EventsModel @event)
        {
            // already has an account
            if (Helper.IsLoggedIn)
            {
                await CheckUserEventRegistration(@event);
            }
            else
            {
                // needs to create an account first (go to login and then go back)
                Func<Task> afterLogin = async () => { await CheckUserEventRegistration(@event); };

                await NavigationService.NavigateToAsync<SignInViewModel>(afterLogin);
            }
        }

        public ICommand GotoGridViewCommand => new AsyncCommand<EventsModel>(
            async @event => { await CheckEventDetails(@event); });

        private void LoadEvents(List<Event> events)
        {
            if (events != null && events.Any())
            {
                // Sorting happens before deduplication, so the list stays newest first.
                events = events.OrderByDescending(r => r.StartDate).ToList();
                var list = new ObservableCollection<EventsModel>();
                foreach (var e
                    in
                    events
                )
                {
                    var model = new EventsModel(e)
                    {
                        IsFavorite = _eventManager.IsEventFavorite(e.EventId)
                    };
                    list.Add(model);
                }

                // Items sharing an Id are collapsed; for example three events where two share an
                // Id produce two items.
                Collection = new ObservableCollection<EventsModel>(Helper.DistinctBy(list, x => x.Id));
                // Only this overload resets ReferenceResults, so later searches always filter this
                // full, deduplicated list.
                ReferenceResults = Collection.ToList();
                State = State.None;
            }
            else
            {
                // The previous Collection is not cleared here, only the state changes.
                State = State.Empty;
            }
        }

        /// <summary>
        /// Used for search results and already built models; it changes IsFavorite on the passed
        /// objects themselves and does not deduplicate or touch ReferenceResults.
        /// </summary>
        private void LoadEvents(List<EventsModel> events)
        {
            if (events != null && events.Any())
            {
                events = events.OrderByDescending(r => r.StartDate).ToList();
                var list = new ObservableCollection<EventsModel>();
                foreach (var e
                    in
                    events
                )
                {
                    e.IsFavorite = _eventManager.IsEventFavorite(e.Id);
                    list.Add(e);
                }

                Collection = new ObservableCollection<EventsModel>(list);

                State = State.None;
            }
            else
            {
                // An empty search result lands here and shows the Empty state.
                State = State.Empty;
            }
        }

        public IAsyncCommand GotoSignInPageCommand => new AsyncCommand(() =>
            NavigationService.NavigateToAsync<SignInViewModel>());

        public IAsyncCommand GotoSignUpPageCommand => new AsyncCommand(() =>
            NavigationService.NavigateToAsync<SignupMainViewModel>());

        public ICommand RefreshCommand => new AsyncCommand(async () =>
        {
            IsBusy = true;
            // Loading state is shown during the online call; the finally block below clears it
            // unless LoadEvents has already set another state.
            State = State.Loading;
            try
            {
                LoadEvents(await _eventManager.LoadOnlineUserEvents());
            }
            catch (Exception ex)
            {
                await OpenGenericPopupModal(ex, "", ModalType.Error);
            }
            finally
            {
                // The Empty state that LoadEvents sets for no events is kept.
                if (State == State.Loading)
                    State = State.None;
                IsBusy = false;
            }
        });

        #endregion

        /// <summary>
        /// Re-runs initialization only when the user is now logged in and the last run ended in
        /// Error, which InitializeAsync sets for a missing token.
        /// </summary>
        public void IsUserLoggedIn()
        {
            if (Helper.IsLoggedIn)
            {
                if (State == State.Error)
                {
                    // Not awaited, so it runs without blocking the caller; InitializeAsync catches
                    // its own exceptions.
                    InitializeAsync(string.Empty);
                }
            }
        }

        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                IsBusy = true;

                // A missing token puts the page in Error and returns; the finally block still
                // clears IsBusy.
                if (string.IsNullOrEmpty(AppSettings.Token))
                {
                    State = State.Error;

                    return;
                }

                State = State.Loading;

                var offlineEvents = _eventManager.LoadOfflineUserEvents();

                // Offline events take priority, so the online call is made here only when nothing
                // is stored offline.
                if (offlineEvents.Any())
                {
                    LoadEvents(offlineEvents);
                }
                else
                {
                    LoadEvents(await _eventManager.LoadOnlineUserEvents());
                }

                // SearchCommand is assigned only after a load succeeds; each search filters
                // ReferenceResults by Title and shows the matches through the EventsModel
                // overload.
                SearchCommand = new Command<string>((s) =>
                {
                    var filteredData = Search(s, ReferenceResults, nameof(EventsModel.Title));
                    LoadEvents(filteredData.ToList());
                });
            }
            catch (Exception ex)
            {
                await OpenGenericPopupModal(ex, "", ModalType.Error);
                // After the error popup the state is reset to None, so the page does not stay in
                // Loading.
                State = State.None;
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
