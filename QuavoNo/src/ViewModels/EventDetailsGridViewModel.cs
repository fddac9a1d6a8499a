/*
 * Loads an event through IEventManager and turns it into the grid's sorted sections and adverts, a
 * date line and a location line. It also publishes event-wide settings on App and recolours app
 * resources. InitializeAsync sets App.EventId from the navigation data and loads the event. If the
 * event has attendee categories and push is not registered for it, InitializeAsync then shows a
 * subscription popup bound to this view model. Choosing a section runs AssignWork, which builds
 * the NavigationModel that the target screen receives. Loading moves State through Loading to
 * Error, Empty or None.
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
using QuavoNo.Models.Customizations;
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models.Customizations;
using QuavoNo.Repository.Custom;
using QuavoNo.ViewModels.Base;
using QuavoNo.ViewModels.Events;
using QuavoNo.ViewModels.Meeting;
using QuavoNo.Views.PopUp;
using ReactiveUI.Fody.Helpers;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.StateSquid;
using Document = QuavoNo.Models.Models.Documents.Document;
using Faq = QuavoNo.Models.Models.Faq.Faq;
using Organization = QuavoNo.Models.Models.Organization.Organization;
using Page = QuavoNo.Models.Models.Page.Page;
using Photo = QuavoNo.Models.Models.Photos.Photo;
using Schedule = QuavoNo.Models.Models.Schedule.Schedule;
using Speaker = QuavoNo.Models.Models.Speakers.Speaker;
using Video = QuavoNo.Models.Models.Videos.Video;

namespace QuavoNo.ViewModels
{
    /// <summary>
    /// The event's home: its sections as a grid and its adverts. Opening an event makes it the
    /// current one (App.EventId, TimeZone, EventLoginDisabled, EventMeetingEnabled), and each
    /// section opens the screen of its page type.
    /// </summary>
    public class EventDetailsGridViewModel : ViewModelBase, IHandleViewAppearing
    {
        /// <summary>
        /// Supplies the event details and the per-event push registration.
        /// </summary>
        private readonly IEventManager _eventManager;

        public override string PageAnalytics => "Event Details Grid View";

        /// <summary>
        /// Set only by LoadEvent after a successful fetch. AssignWork does nothing while it is
        /// null, and OnViewAppearingAsync changes no colours.
        /// </summary>
        public CustomEventModel CustomEventModel { get; set; }

        [Reactive] public string DateString { get; set; }
        [Reactive] public string Details { get; set; }
        [Reactive] public int Position { get; set; }
        [Reactive] public ObservableCollection<SectionTitle> SectionTitles { get; set; }
        [Reactive] public ObservableCollection<AddBanner> Adverts { get; set; }
        /// <summary>
        /// Filled in InitializeAsync from the event's attendee categories. The popup's selection is
        /// read back from these items.
        /// </summary>
        [Reactive] public ObservableCollection<PushNotificationTag> PushNotificationTags { get; set; }

        public EventDetailsGridViewModel(IEventManager eventManager)
        {
            _eventManager = eventManager;
            SectionTitles = new ObservableCollection<SectionTitle>();
            Adverts = new ObservableCollection<AddBanner>();
            PushNotificationTags = new ObservableCollection<PushNotificationTag>();
        }

        /// <summary>
        /// A new command is created on every read of the property. It reloads with replaceData
        /// true, unlike the first load.
        /// </summary>
        public ICommand RefreshCommand => new AsyncCommand(() => LoadEvent(true));

        public ICommand GotoSelectedItemCommand => new AsyncCommand<SectionTitle>(AssignWork);

        /// <summary>
        /// Subscribes the user to the event's push notifications, with one tag per chosen
        /// attendee category, and remembers that the question was answered.
        /// </summary>
        public ICommand UpdatePushNotificationCommand => new AsyncCommand(async () =>
        {
            // Only the ids of selected categories. With none selected, no tags are set, but the
            // event is still registered.
            var tags = PushNotificationTags.Where(t => t.Selected).Select(t => t.Id).ToArray();
            try
            {
                if (tags.Any())
                    await tags.SetPushNotificationTagsAsync();
                // Reached only when setting the tags did not throw.
                _eventManager.RegisterPush(EventId);
            }
            catch (Exception ex)
            {
                // A failure is shown to the user, and the popup still closes below.
                await OpenGenericPopupModal(ex, "", ModalType.Error);
            }

            // Runs whether or not the subscription succeeded.
            CloseCommand.Execute(null);
        });

        /// <summary>
        /// Opens the screen of a section with the part of the event it shows (see the section's
        /// PageType; a WebView section opens its URL). Tags narrow the list only for filtered
        /// sections.
        /// </summary>
        public async Task AssignWork(SectionTitle section)
        {
            // Reads the loaded event once; nothing opens until LoadEvent has succeeded.
            var e = CustomEventModel;
            if (section == null || e == null)
                return;

            // Example: a PageFiltered section with tags [A] passes [A] to its screen; any other
            // section type passes null.
            var tags = section.Type == SectionType.PageFiltered ? section.Tags : null;
            var name = section.Name;
            // Falls back to App.EventId when the loaded event carries no id.
            var eventId = e.EventId ?? App.EventId;

            // WebView sections are decided by Type before PageType is looked at.
            if (section.Type == SectionType.WebView)
            {
                await NavigationService.NavigateToAsync<WebBrowserViewModel>(new NavigationModel<string>(section.WebViewUrl, name));
                return;
            }

            switch (section.PageType)
            {
                // Both page types open the same info screen with the event description.
                case PageType.EventInfo:
                case PageType.EventOverView:
                    await NavigationService.NavigateToAsync<EventInfoViewModel>(new NavigationModel<string>(e.Description, name));
                    break;
                case PageType.Session:
                    // Null lists are replaced with empty ones, here and in every list case below,
                    // so no target receives a null list.
                    await NavigationService.NavigateToAsync<ScheduleListViewModel>(new NavigationModel<Schedule>(e.Sessions ?? new List<Schedule>(), tags, name, eventId, App.TimeZone));
                    break;
                case PageType.AttendeeItinerary:
                    // The itinerary sends an empty string list and no tags; only the name, event
                    // id and time zone carry information.
                    await NavigationService.NavigateToAsync<ScheduleListViewModel>(new NavigationModel<string>(new List<string>(), null, name, eventId, App.TimeZone));
                    break;
                case PageType.Speaker:
                    // Speaker and organization lists also carry the section's sort order.
                    await NavigationService.NavigateToAsync<SpeakerListViewModel>(new NavigationModel<Speaker>(e.Speakers ?? new List<Speaker>(), tags, name, eventId, App.TimeZone) { PageOrderBy = section.PageOrderBy });
                    break;
                case PageType.Organization:
                    await NavigationService.NavigateToAsync<OrganizationListViewModel>(new NavigationModel<Organization>(e.Organizations ?? new List<Organization>(), tags, name, eventId, App.TimeZone) { PageOrderBy = section.PageOrderBy });
                    break;
                case PageType.Photo:
                    // Photo and video screens receive only the list and the name, with no tags or
                    // time zone.
                    await NavigationService.NavigateToAsync<PhotosListViewModel>(new NavigationModel<Photo>(e.PhotoList ?? new List<Photo>(), name));
                    break;
                case PageType.Video:
                    await NavigationService.NavigateToAsync<VideosListViewModel>(new NavigationModel<Video>(e.VideoList ?? new List<Video>(), name));
                    break;
                case PageType.Pdf:
                    await NavigationService.NavigateToAsync<PDFListViewModel>(new NavigationModel<Document>(e.Documents ?? new List<Document>(), tags, name, eventId, App.TimeZone));
                    break;
                case PageType.AttendeeDocuments:
                    // Attendee documents use the same PDF screen but receive only the event id and
                    // name, not a document list.
                    await NavigationService.NavigateToAsync<PDFListViewModel>(new NavigationModel<string>(eventId, name));
                    break;
                case PageType.FAQ:
                    await NavigationService.NavigateToAsync<FaqListViewModel>(new NavigationModel<Faq>(e.Faqs ?? new List<Faq>(), tags, name, eventId, App.TimeZone));
                    break;
                case PageType.Pages:
                    await NavigationService.NavigateToAsync<PagesListViewModel>(new NavigationModel<Page>(e.Pages ?? new List<Page>(), tags, name, eventId, App.TimeZone));
                    break;
                case PageType.Map:
                    // The map receives the whole event model.
                    await NavigationService.NavigateToAsync<MapViewModel>(new NavigationModel<CustomEventModel>(e, name));
                    break;
                case PageType.ActivityFeed:
                    await NavigationService.NavigateToAsync<SocialMediaPostListViewModel>(new NavigationModel<string>(eventId, name));
                    break;
                case PageType.Attendee:
                    await NavigationService.NavigateToAsync<AttendeeListViewModel>(new NavigationModel<string>(eventId, name));
                    break;
                case PageType.Meeting:
                    // Same shape as the itinerary: an empty list, no tags, plus the name, event id
                    // and time zone.
                    await NavigationService.NavigateToAsync<MeetingsViewModel>(new NavigationModel<string>(new List<string>(), null, name, eventId, App.TimeZone));
                    break;
                case PageType.Settings:
                    // Settings takes no parameter, so its InitializeAsync receives null.
                    await NavigationService.NavigateToAsync<SettingsViewModel>();
                    break;
                default:
                    // Any other page type shows an informational popup instead of navigating.
                    await OpenGenericPopupModal(null, "This feature is not available for this event", ModalType.Success, "Hey!");
                    break;
            }
        }

        /// <summary>
        /// Takes the event as NavigationModel&lt;EventsModel&gt; from the event lists (their time
        /// zone arrives in the Title slot) or as a plain event id from a push notification.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            // Any other kind of data leaves App.EventId unchanged, so the current event is loaded
            // again.
            switch (navigationData)
            {
                case NavigationModel<EventsModel> model:
                    App.EventId = model.Item.Id;
                    App.TimeZone = model.Title;
                    PageTitle = model.Item.Title;
                    break;
                case string eventId:
                    App.EventId = eventId;
                    // An event opened by id starts without a time zone until LoadEvent reads the
                    // event's TimezoneRegion.
                    App.TimeZone = null;
                    break;
            }

            // Must be set before LoadEvent, which fetches by EventId.
            EventId = App.EventId;
            await LoadEvent(false);

            // Example: an event with two attendee categories and no push registration gets two
            // tags and the subscription popup. An event without categories, or one already
            // registered, gets neither.
            if (CustomEventModel?.EventAttendeeCategoryItems?.Any() == true && !_eventManager.IsPushRegistered(EventId))
            {
                // A new collection replaces the old one, so bindings receive it through the
                // Reactive setter.
                PushNotificationTags = new ObservableCollection<PushNotificationTag>(CustomEventModel.EventAttendeeCategoryItems.Select(c => new PushNotificationTag(c.EventAttendeeCategoryItemId, c.Name)));
                // The popup binds to this view model, so it works on PushNotificationTags and
                // UpdatePushNotificationCommand of this instance.
                await PopupNavigation.Instance.PushAsync(new PushNotificationSubscriptionView { BindingContext = this });
            }
        }

        private async Task LoadEvent(bool replaceData)
        {
            // IsBusy is cleared in finally, whichever way the load ends.
            IsBusy = true;
            State = State.Loading;
            try
            {
                // replaceData is false on the first load and true on refresh.
                var e = await _eventManager.GetFullEventDetails(EventId, replaceData);
                // A null event sets the Error state without a popup, unlike an exception.
                if (e == null)
                {
                    State = State.Error;
                    return;
                }

                // Stored before the colours are applied, because OnViewAppearingAsync reads it.
                CustomEventModel = e;
                await OnViewAppearingAsync(null);
                PageTitle = e.Title;
                // A one-day event shows a single full date. A longer one shows day and month for
                // both ends, with only the end year.
                DateString = e.StartDate.Date == e.EndDate.Date ? $"{e.StartDate:dd MMM yyyy}" : $"{e.StartDate:dd MMM} - {e.EndDate:dd MMM yyyy}";
                // City and country are joined and trimmed, so a missing city leaves just the
                // country. Without a Location, the venue is shown.
                Details = e.Location != null ? $"{e.Location.City} {e.Location.Country}".Trim() : e.Venue;

                // The event's own region replaces the time zone from InitializeAsync only when it
                // is present.
                if (!string.IsNullOrEmpty(e.TimezoneRegion))
                    App.TimeZone = e.TimezoneRegion;
                // Published on App for other screens; the message icon is hidden while login is
                // disabled for the event.
                App.EventLoginDisabled = e.DisableAppLoginSignup;
                ShowMessageIcon = !App.EventLoginDisabled;

                var sections = e.Customization?.SectionTitles ?? new List<SectionTitle>();
                // Meetings count as enabled when any section opens the meeting screen.
                App.EventMeetingEnabled = sections.Any(s => s.PageType == PageType.Meeting);
                // Sorted by Order. An event without customization gets no sections and ends in the
                // Empty state.
                SectionTitles = new ObservableCollection<SectionTitle>(sections.OrderBy(s => s.Order));
                Adverts = new ObservableCollection<AddBanner>((e.Customization?.AdBanners ?? new List<AddBanner>()).OrderBy(a => a.Order));
                // Empty whenever there are no sections, even if adverts exist.
                State = SectionTitles.Any() ? State.None : State.Empty;
            }
            catch (Exception ex)
            {
                // Exceptions set the Error state and also open an error popup.
                State = State.Error;
                await OpenGenericPopupModal(ex, "", ModalType.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Applies the event's colours once it is loaded and while its pages are shown;
        /// MainViewModel restores the brand colours when the main page appears again.
        /// </summary>
        public Task OnViewAppearingAsync(VisualElement view)
        {
            // Only the colours the event defines are replaced; the others keep their current
            // value.
            var customization = CustomEventModel?.Customization;
            if (!string.IsNullOrEmpty(customization?.PrimaryColor))
                Application.Current.Resources["PrimaryColor"] = Color.FromHex(customization.PrimaryColor);
            if (!string.IsNullOrEmpty(customization?.SecondaryColor))
                Application.Current.Resources["SecondaryColor"] = Color.FromHex(customization.SecondaryColor);

            // All work is done synchronously, so the returned task is already complete.
            return Task.CompletedTask;
        }
    }
}
