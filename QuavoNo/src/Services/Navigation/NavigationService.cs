/*
 * Builds a map from view model type to view type once, at construction, and then navigates by view
 * model. It resolves the view model from Locator and creates the mapped view with Activator. A
 * view that is not a Page is wrapped in a ContentPage. The page is then either made the app root,
 * pushed normally or modally, or shown as a popup. The view model's InitializeAsync runs after the
 * page is on screen and receives the navigation parameter. Each operation reads the current
 * MainPage's INavigation afresh, so after MainPage is replaced, later pushes go onto the new
 * stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.SharedTransitions;
using QuavoNo.ViewModels;
using QuavoNo.ViewModels.Base;
using QuavoNo.ViewModels.Meeting;
using QuavoNo.ViewModels.Messages;
using QuavoNo.ViewModels.SignUp;
using QuavoNo.Views;
using QuavoNo.Views.Attendee;
using QuavoNo.Views.EventInfo;
using QuavoNo.Views.Events;
using QuavoNo.Views.Faq;
using QuavoNo.Views.ForgotPassword;
using QuavoNo.Views.Map;
using QuavoNo.Views.Meeting;
using QuavoNo.Views.Messages;
using QuavoNo.Views.More;
using QuavoNo.Views.Notification;
using QuavoNo.Views.Organizations;
using QuavoNo.Views.PDFs;
using QuavoNo.Views.Pages;
using QuavoNo.Views.Photos;
using QuavoNo.Views.PopUp;
using QuavoNo.Views.Profile;
using QuavoNo.Views.Schedule;
using QuavoNo.Views.Settings;
using QuavoNo.Views.SignIn;
using QuavoNo.Views.SignUp;
using QuavoNo.Views.Social;
using QuavoNo.Views.Speakers;
using QuavoNo.Views.Videos;
using QuavoNo.Views.Web;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace QuavoNo.Services.Navigation
{
    /// <summary>
    /// View-model-first navigation: the view model is resolved through Locator, its page is taken
    /// from an explicit map (the view names follow no single rule), and every stack change runs on
    /// the UI thread.
    /// </summary>
    public class NavigationService : INavigationService
    {
        /// <summary>
        /// Filled once by the constructor and only read afterwards. A view model missing from it
        /// makes CreateView throw KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<Type, Type> _mappings = new Dictionary<Type, Type>();

        public NavigationService()
        {
            // Must run before any navigation, because CreateView reads only this map.
            CreatePageViewModelMappings();
        }

        /// <summary>
        /// Null while there is no application or no main page. Callers check for this, and
        /// InternalNavigateToAsync then falls back to setting MainPage.
        /// </summary>
        private static INavigation Navigation => Application.Current?.MainPage?.Navigation;

        /// <summary>
        /// Starts the app on MainViewModel, which InternalNavigateToAsync treats as a reset of the
        /// root page.
        /// </summary>
        public Task InitializeAsync() => NavigateToAsync<MainViewModel>();

        public Task NavigateToAsync<TViewModel>() where TViewModel : ViewModelBase => InternalNavigateToAsync(typeof(TViewModel), null, false);

        /// <summary>
        /// The modal flag matters only for view models other than MainViewModel, and only once a
        /// main page exists.
        /// </summary>
        public Task NavigateToAsync<TViewModel>(bool modal) where TViewModel : ViewModelBase => InternalNavigateToAsync(typeof(TViewModel), null, modal);

        public Task NavigateToAsync<TViewModel>(object parameter) where TViewModel : ViewModelBase => InternalNavigateToAsync(typeof(TViewModel), parameter, false);

        public Task NavigateToAsync<TViewModel>(object parameter, int? tagGroup) where TViewModel : ViewModelBase => InternalNavigateToAsync(typeof(TViewModel), parameter, false);

        public Task NavigateToAsync<TViewModel>(object parameter, bool modal) where TViewModel : ViewModelBase => InternalNavigateToAsync(typeof(TViewModel), parameter, modal);

        /// <summary>
        /// Non-generic form for callers that hold a Type. The type must still be mapped here and
        /// resolvable by Locator.
        /// </summary>
        public Task NavigateToAsync(Type viewModelType) => InternalNavigateToAsync(viewModelType, null, false);

        public Task NavigateToAsync(Type viewModelType, object parameter) => InternalNavigateToAsync(viewModelType, parameter, false);

        /// <summary>
        /// Non-modal back: pops the normal stack, or pops a modal page only when the normal stack
        /// holds just its root.
        /// </summary>
        public Task NavigateBackAsync() => NavigateBackAsync(false);

        /// <summary>
        /// Pops the top modal page when asked for one (or when only modal pages are left above the
        /// root), otherwise the top page of the navigation stack.
        /// </summary>
        public Task NavigateBackAsync(bool modal) => Device.InvokeOnMainThreadAsync(async () =>
        {
            // Read once into a local, so every check and pop below works on the same INavigation.
            var navigation = Navigation;
            if (navigation == null)
                return;

            // Examples: with NavigationStack [Main] and one modal page, either call pops the
            // modal. With [Main, Details] and a modal open, modal=false pops Details. With
            // modal=true and no modal open, the call falls back to a normal pop. With nothing to
            // pop, it does nothing.
            if ((modal || navigation.NavigationStack.Count < 2) && navigation.ModalStack.Count > 0)
                await navigation.PopModalAsync();
            else if (navigation.NavigationStack.Count > 1)
                await navigation.PopAsync();
        });

        /// <summary>
        /// Removes the page bound to a TViewModel wherever it stands: the normal stack first, then
        /// the modal stack. Nothing happens when no such page is open.
        /// </summary>
        public void RemoveCurrentPageFromStackAsync<TViewModel>(bool normal = true) where TViewModel : ViewModelBase
        {
            // Not awaitable: the removal is queued on the main thread and the method returns
            // before it runs.
            Device.BeginInvokeOnMainThread(async () =>
            {
                var navigation = Navigation;
                if (navigation == null)
                    return;

                // Takes the topmost page bound to a TViewModel, so when several are open only the
                // latest is removed.
                var page = navigation.NavigationStack.LastOrDefault(p => p.BindingContext is TViewModel);
                // The root page is never removed. With a stack of one, or no match, only the
                // topmost modal page is checked, and it is popped only when it is bound to a
                // TViewModel.
                if (page != null && navigation.NavigationStack.Count > 1)
                {
                    // The top page is popped without animation. A page lower down is taken out
                    // directly with RemovePage, leaving the visible page untouched.
                    if (page == navigation.NavigationStack.Last())
                        await navigation.PopAsync(false);
                    else
                        navigation.RemovePage(page);
                }
                else if (navigation.ModalStack.LastOrDefault()?.BindingContext is TViewModel)
                    await navigation.PopModalAsync(false);
            });
        }

        /// <summary>
        /// Popup without a parameter, so its InitializeAsync receives null.
        /// </summary>
        public Task NavigateToPopupAsync<TViewModel>(bool animate) where TViewModel : ViewModelBase => NavigateToPopupAsync<TViewModel>(null, animate);

        /// <summary>
        /// The popup is pushed onto PopupNavigation, not onto the navigation or modal stacks that
        /// the back and remove methods inspect.
        /// </summary>
        public Task NavigateToPopupAsync<TViewModel>(object parameter, bool animate = true) where TViewModel : ViewModelBase => Device.InvokeOnMainThreadAsync(async () =>
        {
            var viewModel = (ViewModelBase)Locator.Instance.Resolve(typeof(TViewModel));
            // Throws InvalidCastException when the mapped view is not a PopupPage, for example a
            // ContentPage.
            var popup = (PopupPage)CreateView(typeof(TViewModel));
            popup.BindingContext = viewModel;

            // Awaiting the push first means InitializeAsync runs with the popup already shown.
            await PopupNavigation.Instance.PushAsync(popup, animate);
            await viewModel.InitializeAsync(parameter);
        });

        /// <summary>
        /// MainViewModel resets the app to a new main page; any other page is pushed on the current
        /// stack (modal when asked). The view model is initialised once its page is shown.
        /// </summary>
        private Task InternalNavigateToAsync(Type viewModelType, object parameter, bool modal) => Device.InvokeOnMainThreadAsync(async () =>
        {
            // Resolve returns object, so a type that does not derive from ViewModelBase fails this
            // cast.
            var viewModel = (ViewModelBase)Locator.Instance.Resolve(viewModelType);
            var view = CreateView(viewModelType);
            // Views mapped as ContentView, such as the tab contents, are hosted in a new
            // ContentPage. A view that is neither a Page nor a View makes the cast throw.
            var page = view as Page ?? new ContentPage { Content = (View)view };
            // The binding context is set before the page is shown and before the view model is
            // initialised.
            page.BindingContext = viewModel;

            // Example: navigating to MainViewModel, or to any page before a main page exists,
            // makes a new SharedTransitionNavigationPage the app root. This discards the previous
            // stacks, and the modal flag is ignored.
            if (viewModelType == typeof(MainViewModel) || Navigation == null)
            {
                Application.Current.MainPage = new SharedTransitionNavigationPage(page);
            }
            else if (modal)
            {
                // Modal pages go onto the modal stack, which NavigateBackAsync(true) pops.
                await Navigation.PushModalAsync(page);
            }
            else
            {
                await Navigation.PushAsync(page);
            }

            // Runs only after the page is set or pushed, so any loading happens while the page is
            // visible. An exception here faults the returned task.
            await viewModel.InitializeAsync(parameter);
        });

        /// <summary>
        /// Looks up the view type and creates it with its parameterless constructor; Activator
        /// throws for a view that lacks one.
        /// </summary>
        private object CreateView(Type viewModelType)
        {
            if (!_mappings.TryGetValue(viewModelType, out var viewType))
                throw new KeyNotFoundException($"No view is mapped to {viewModelType.Name}");

            return Activator.CreateInstance(viewType);
        }

        /// <summary>
        /// Each view model may appear only once, since Dictionary.Add throws on a duplicate key
        /// during construction. Every screen reachable through this service needs its pair here.
        /// </summary>
        private void CreatePageViewModelMappings()
        {
            // Pages
            _mappings.Add(typeof(MainViewModel), typeof(MainView));
            _mappings.Add(typeof(EventDetailsGridViewModel), typeof(EventDetailsGridView));
            _mappings.Add(typeof(EventInfoViewModel), typeof(EventInfoPage));
            _mappings.Add(typeof(ScheduleListViewModel), typeof(ScheduleListView));
            _mappings.Add(typeof(UserScheduleListViewModel), typeof(UserScheduleListView));
            _mappings.Add(typeof(ScheduleDetailsViewModel), typeof(ScheduleDetailsView));
            _mappings.Add(typeof(SpeakerListViewModel), typeof(SpeakerListView));
            _mappings.Add(typeof(SpeakerDetailsViewModel), typeof(SpeakersDetailsView));
            _mappings.Add(typeof(AttendeeListViewModel), typeof(AttendeeListView));
            _mappings.Add(typeof(AttendeeDetailsViewModel), typeof(AttendeeDetailsView));
            _mappings.Add(typeof(OrganizationListViewModel), typeof(OrganizationListView));
            _mappings.Add(typeof(OrganizationDetailsViewModel), typeof(OrganizationDetailsView));
            _mappings.Add(typeof(MeetingsViewModel), typeof(MeetingsView));
            _mappings.Add(typeof(CreateNewMeetingViewModel), typeof(CreateMeetingView));
            _mappings.Add(typeof(CreateMeetingStepTwoViewModel), typeof(CreateMeetingStepTwoView));
            _mappings.Add(typeof(MeetingsDetailsViewModel), typeof(MeetingsDetailsView));
            _mappings.Add(typeof(MessagesListViewModel), typeof(MessagesListView));
            _mappings.Add(typeof(MessagesCreateGroupViewModel), typeof(MessagesCreateGroupView));
            _mappings.Add(typeof(MessagesCreateGroupStepTwoViewModel), typeof(MessagesCreateGroupStepTwoView));
            _mappings.Add(typeof(MessagesDetailsViewModel), typeof(MessageDetailsView));
            _mappings.Add(typeof(SocialMediaPostListViewModel), typeof(SocialPostListView));
            _mappings.Add(typeof(SocialMediaDetailsViewModel), typeof(SocialMediaDetailsView));
            _mappings.Add(typeof(PhotosListViewModel), typeof(PhotosListView));
            _mappings.Add(typeof(PhotoDetailsViewModel), typeof(PhotosDetailsView));
            _mappings.Add(typeof(VideosListViewModel), typeof(VideosListView));
            _mappings.Add(typeof(WebBrowserViewModel), typeof(WebBrowserView));
            _mappings.Add(typeof(PDFListViewModel), typeof(PDFListView));
            _mappings.Add(typeof(PDFViewerViewModel), typeof(PDFViewer));
            _mappings.Add(typeof(PagesListViewModel), typeof(PagesListView));
            _mappings.Add(typeof(FaqListViewModel), typeof(FaqListView));
            _mappings.Add(typeof(MapViewModel), typeof(MapView));
            _mappings.Add(typeof(NotificationsViewModel), typeof(NotificationsView));
            _mappings.Add(typeof(SignInViewModel), typeof(SignInView));
            _mappings.Add(typeof(SignupMainViewModel), typeof(SignupMainView));
            _mappings.Add(typeof(SignupStepOneViewModel), typeof(SignupViewStepOne));
            _mappings.Add(typeof(SignupStepTwoViewModel), typeof(SignupViewStepTwo));
            _mappings.Add(typeof(ForgotPasswordViewModel), typeof(ForgotPasswordView));
            _mappings.Add(typeof(LoginRegisterViewModel), typeof(LoginRegisterView));
            _mappings.Add(typeof(EditProfileViewModel), typeof(EditProfileView));
            _mappings.Add(typeof(SettingsViewModel), typeof(SettingsView));
            _mappings.Add(typeof(TestViewModel), typeof(TestPage));
            // Tab contents (ContentView): shown inside a plain page when navigated to
            _mappings.Add(typeof(EventsViewModel), typeof(EventsView));
            _mappings.Add(typeof(UserEventsViewModel), typeof(UserEventsView));
            _mappings.Add(typeof(ProfileViewModel), typeof(ProfileView));
            _mappings.Add(typeof(MoreViewModel), typeof(MoreView));
            // Popups
            _mappings.Add(typeof(ExtendedNavigationViewModel), typeof(ExtendedNavigationView));
            // Entries opened through NavigateToPopupAsync must name a PopupPage type, or its cast
            // fails.
            _mappings.Add(typeof(FloatingGridViewModel), typeof(FloatingGridView));
            _mappings.Add(typeof(ForgotPasswordConfirmationViewModel), typeof(ForgotPasswordConfirmationView));
            _mappings.Add(typeof(PopupImageControlViewModel), typeof(PopupImageControlView));
            _mappings.Add(typeof(PopupQRCodeImageViewModel), typeof(PopupQRCodeImageView));
        }
    }
}
