/*
 * Lists events from the event manager, loading the offline copy first and then the online one.
 * ShowEvents rebuilds the visible Collection whenever the tab, the date filter or the search
 * changes. The filter popup and the RSVP questions popup are both bound to this same view model,
 * so their selections, dates and answers are held here between opening the popup and running its
 * apply or register command. When the user opens an event they are not registered to, the full
 * details are fetched; if the event has RSVP fields, it is held in _registeringEvent until
 * RsvpRegisterCommand sends the answers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Enums;
using QuavoNo.Managers.Events;
using QuavoNo.Models;
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models.Events;
using QuavoNo.ViewModels.Events;
using QuavoNo.Views.PopUp;
using ReactiveUI.Fody.Helpers;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.StateSquid;

namespace QuavoNo.ViewModels
{
    /// <summary>
    /// The "All Events" tab: upcoming or past events, searchable and filterable by date. Opening
    /// an event runs the same access and registration checks as My Events, and asks the event's
    /// RSVP questions before a first registration.
    /// </summary>
    public class EventsViewModel : UserEventsViewModel
    {
        /// <summary>
        /// Full loaded list in the order it was received. ShowEvents derives the visible Collection
        /// from it and never changes it.
        /// </summary>
        private List<EventsModel> _events = new List<EventsModel>();
        /// <summary>
        /// Event whose RSVP questions popup is open. CheckUserEventRegistration sets it and
        /// RsvpRegisterCommand reads it.
        /// </summary>
        private EventsModel _registeringEvent;
        /// <summary>
        /// Applied date range; both null means no date filter. ApplyFilterCommand and
        /// ClearFilterCommand always set the two together.
        /// </summary>
        private DateTime? _filterFrom;
        private DateTime? _filterTo;

        public override string PageAnalytics => "Events List View";

        [Reactive] public bool UpcomingEvents { get; set; }
        [Reactive] public bool PastEvents { get; set; }
        [Reactive] public bool ShowFilter { get; set; }
        [Reactive] public string FilterText { get; set; }
        [Reactive] public bool IsRefreshing { get; set; }
        [Reactive] public bool IsRegistering { get; set; }
        [Reactive] public bool ShowSpecificDates { get; set; }
        [Reactive] public DateTime FromDateTime { get; set; }
        [Reactive] public DateTime ToDateTime { get; set; }
        [Reactive] public ObservableCollection<EventFilter> EventFilters { get; set; }
        [Reactive] public ObservableCollection<RSVPField> RSVPFields { get; set; }

        public EventsViewModel(IEventManager eventManager) : base(eventManager)
        {
            PageTitle = "All Events";
            UpcomingEvents = true;
            FromDateTime = DateTime.Today;
            ToDateTime = DateTime.Today.AddMonths(1);
            // Days drives the range: 0 is today only, 7 and 30 run from today that many days
            // ahead, and -1 switches to the From and To pickers.
            EventFilters = new ObservableCollection<EventFilter>
            {
                new EventFilter("Today", 0), new EventFilter("This week", 7),
                new EventFilter("This month", 30), new EventFilter("Specific dates", -1)
            };
            RSVPFields = new ObservableCollection<RSVPField>();
            SearchCommand = new Command<string>(s => ShowEvents());
            FilterCommand = new Command(async () =>
            {
                ErrorText = string.Empty;
                // The popup binds to this instance, so its commands and date pickers act on this
                // view model's state.
                await PopupNavigation.Instance.PushAsync(new EventFilterView { BindingContext = this });
            });
        }

        #region Commands

        public ICommand UpcomingEventsCommand => new Command(() => SwitchTab(true));

        public ICommand PastEventsCommand => new Command(() => SwitchTab(false));

        /// <summary>
        /// Only the tapped filter stays selected. A null argument deselects all, and
        /// ShowSpecificDates becomes false because a lifted comparison with null is false.
        /// </summary>
        public ICommand ChangeSelectedFilterCommand => new Command<EventFilter>(filter =>
        {
            foreach (var f in EventFilters)
                f.Selected = f == filter;
            ShowSpecificDates = filter?.Days < 0;
            ErrorText = string.Empty;
        });

        public ICommand ApplyFilterCommand => new Command(() =>
        {
            var filter = EventFilters.FirstOrDefault(f => f.Selected);
            if (filter == null)
            {
                ErrorText = "Please choose a filter";
                return;
            }

            if (filter.Days < 0 && FromDateTime.Date > ToDateTime.Date)
            {
                ErrorText = "The start date must be before the end date";
                return;
            }

            // Example: "This week" applied today gives today to today plus 7 days. "Specific
            // dates" uses the picked days with their time dropped.
            _filterFrom = filter.Days < 0 ? FromDateTime.Date : DateTime.Today;
            _filterTo = filter.Days < 0 ? ToDateTime.Date : DateTime.Today.AddDays(filter.Days);
            FilterText = filter.Days < 0 ? $"{_filterFrom:dd MMM} - {_filterTo:dd MMM yyyy}" : filter.Label;
            ShowFilter = true;
            ErrorText = string.Empty;
            ShowEvents();
            // The popup closes only after a valid filter is applied; on an error it stays open
            // showing ErrorText.
            CloseCommand.Execute(null);
        });

        public ICommand ClearFilterCommand => new Command(() =>
        {
            // The selections are reset too, so the popup reopens with nothing chosen.
            _filterFrom = _filterTo = null;
            ShowFilter = false;
            foreach (var f in EventFilters)
                f.Selected = false;
            ShowEvents();
        });

        public new ICommand RefreshCommand => new AsyncCommand(async () =>
        {
            IsRefreshing = true;
            try
            {
                // LoadEvents ignores an empty online result when events are already loaded, so a
                // refresh cannot blank the list.
                LoadEvents(await _eventManager.LoadOnlineEvents());
            }
            catch (Exception ex)
            {
                await OpenGenericPopupModal(ex, "", ModalType.Error);
            }
            finally
            {
                IsRefreshing = false;
            }
        });

        public new ICommand GotoGridViewCommand => new AsyncCommand<EventsModel>(async @event =>
        {
            try
            {
                await CheckEventDetails(@event);
            }
            catch (Exception ex)
            {
                // Cleared so that a failed check does not leave the registering indicator on.
                IsRegistering = false;
                await OpenGenericPopupModal(ex, "", ModalType.Error);
            }
        });

        /// <summary>
        /// Sends the RSVP answers with the registration. Check-box and yes/no questions answer with
        /// the values of their selected options, the others with the field's Answer.
        /// </summary>
        public ICommand RsvpRegisterCommand => new AsyncCommand(async () =>
        {
            var answers = new List<Answer>();
            foreach (var rsvpField in RSVPFields)
            {
                // Example: a check-box group with options A and C selected sends "A,C". A picked
                // list item sends its Value, a date is sent in yyyy-MM-dd form, and anything else
                // sends its ToString, or null when unanswered.
                var value = rsvpField.Enumtype == AnswerType.Checkboxgroup || rsvpField.Enumtype == AnswerType.Yesno
                    ? string.Join(",", (rsvpField.Values ?? new List<FormbuilderSelectItemModel>()).Where(v => v.Selected).Select(v => v.Value))
                    : rsvpField.Answer is FormbuilderSelectItemModel item ? item.Value
                    : rsvpField.Answer is DateTime date ? date.ToString("yyyy-MM-dd") : rsvpField.Answer?.ToString();

                // Stops at the first required field left blank, before anything is sent and while
                // the popup is still open.
                if (rsvpField.Required && string.IsNullOrWhiteSpace(value))
                {
                    await OpenGenericPopupModal(null, $"Please answer \"{rsvpField.Label}\"", ModalType.Error);
                    return;
                }

                answers.Add(new Answer { Key = rsvpField.Name, Value = value });
            }

            // The questions popup closes only once every required answer is present.
            CloseCommand.Execute(null);
            IsRegistering = true;
            try
            {
                await CheckAttendeeStatusAsync(_registeringEvent, answers);
            }
            catch (Exception ex)
            {
                await OpenGenericPopupModal(ex, "", ModalType.Error);
            }
            finally
            {
                IsRegistering = false;
            }
        });

        #endregion

        private void SwitchTab(bool upcoming)
        {
            // The two tab flags are kept opposite; ShowEvents reads only UpcomingEvents.
            UpcomingEvents = upcoming;
            PastEvents = !upcoming;
            ShowEvents();
        }

        /// <summary>
        /// A registered user goes straight to the event. Otherwise the event's RSVP questions are
        /// shown first when it has any, and the registration is sent with the answers.
        /// </summary>
        protected override async Task CheckUserEventRegistration(EventsModel @event)
        {
            // Registered users skip the questions and get the base behaviour.
            if (_eventManager.IsUserRegisteredToEvent(@event.Id))
            {
                await base.CheckUserEventRegistration(@event);
                return;
            }

            IsRegistering = true;
            try
            {
                var details = await _eventManager.GetFullEventDetails(@event.Id, true);
                // With RSVP fields, the popup is shown and registration waits for
                // RsvpRegisterCommand. The finally clears IsRegistering even though the popup
                // stays open.
                if (details?.RSVPFields != null && details.RSVPFields.Any())
                {
                    _registeringEvent = @event;
                    RSVPFields = new ObservableCollection<RSVPField>(details.RSVPFields);
                    await PopupNavigation.Instance.PushAsync(new PopupRsvpQuestionsView { BindingContext = this });
                    return;
                }

                // Without questions, registration goes ahead at once with no answers.
                await CheckAttendeeStatusAsync(@event);
            }
            finally
            {
                IsRegistering = false;
            }
        }

        private void LoadEvents(List<Event> events)
        {
            // Null is ignored. An empty list is ignored only when events are already loaded, so an
            // empty online reply keeps the offline events, while an empty first load still leads
            // to the empty state.
            if (events == null || (!events.Any() && _events.Any()))
                return;

            // The favourite flag is read from the manager for each event id at load time.
            _events = events.Select(e => new EventsModel(e) { IsFavorite = _eventManager.IsEventFavorite(e.EventId) }).ToList();
            ReferenceResults = _events;
            ShowEvents();
        }

        /// <summary>
        /// Upcoming events (not yet ended) soonest first, or past events latest first, narrowed by
        /// the date filter and the search term.
        /// </summary>
        private void ShowEvents()
        {
            var now = DateTime.Now;
            // Upcoming is judged by end time, so an event that is already running still counts as
            // upcoming.
            var list = _events.Where(e => UpcomingEvents ? e.EndDate >= now : e.EndDate < now);
            if (_filterFrom.HasValue)
                list = list.Where(e => e.StartDate.Date <= _filterTo && e.EndDate.Date >= _filterFrom);
            list = Search(SearchTerm, list.ToList(), nameof(EventsModel.Title));

            // Upcoming events sort by soonest start first, past events by latest start first.
            Collection = new ObservableCollection<EventsModel>(UpcomingEvents ? list.OrderBy(e => e.StartDate) : list.OrderByDescending(e => e.StartDate));
            // The state reflects whether anything is left after filtering and searching.
            State = Collection.Any() ? State.None : State.Empty;
        }

        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                IsBusy = true;
                State = State.Loading;

                // Offline data shows first; the online result replaces it when not empty.
                LoadEvents(_eventManager.LoadOfflineEvents());
                LoadEvents(await _eventManager.LoadOnlineEvents());
            }
            catch (Exception ex)
            {
                // On failure, the state reflects whatever the offline load managed to show.
                State = _events.Any() ? State.None : State.Empty;
                await OpenGenericPopupModal(ex, "", ModalType.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
