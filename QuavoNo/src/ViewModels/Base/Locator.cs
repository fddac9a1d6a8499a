/*
 * Builds the app's single dependency-injection container and exposes it through a static Instance.
 * The constructor hands a new TinyIoC container to RegisterServices. That method maps the service,
 * manager, repository and view-model types, and creates one HttpClient shared by the two messaging
 * clients. Other code then resolves types through Resolve, as the view-model base constructor does
 * for navigation and analytics, and can add singletons later with RegisterSingleton. All of this
 * runs during Locator's static initialization, so the first use of Locator builds the whole
 * container.
 */
using System;
using System.Net.Http;
using PRILEZO.Api.Client;
using QuavoNo.Helpers;
using HttpTracer;
using Nancy.TinyIoc;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using QuavoNo.Managers.Events.Attendee;
using QuavoNo.Managers.Events;
using QuavoNo.Managers.Groups;
using QuavoNo.Managers.Login;
using QuavoNo.Managers.Messages;
using QuavoNo.Managers.Meeting;
using QuavoNo.Managers.Rating;
using QuavoNo.Repository.Custom;
using QuavoNo.Repository.Customization;
using QuavoNo.Repository.Events;
using QuavoNo.Repository.Events.Attendee;
using QuavoNo.Repository.Events.Favorite;
using QuavoNo.Repository.Events.Schedule;
using QuavoNo.Repository.Groups;
using QuavoNo.Repository.Leads;
using QuavoNo.Repository.Messages;
using QuavoNo.Repository.Meeting;
using QuavoNo.Repository.Profile;
using QuavoNo.Repository.Events.Attendee.Favorite;
using QuavoNo.Repository.OrganizationRating;
using QuavoNo.Repository.ScheduleRating;
using QuavoNo.Repository.SpeakerRating;
using QuavoNo.Services.Analytics;
using QuavoNo.Services.Attendee;
using QuavoNo.Services.Auth;
using QuavoNo.Services.Camera;
using QuavoNo.Services.Chat;
using QuavoNo.Services.Events;
using QuavoNo.Services.EventsManagement;
using QuavoNo.Services.File;
using QuavoNo.Services.Http;
using QuavoNo.Services.Json;
using QuavoNo.Services.Login;
using QuavoNo.Services.Meeting;
using QuavoNo.Services.Navigation;
using QuavoNo.Services.Notification;
using QuavoNo.Services.Profile;
using QuavoNo.Services.Rating;
using QuavoNo.Services.Register;
using QuavoNo.Services.Social;
using QuavoNo.ViewModels.SignUp;
using QuavoNo.ViewModels.Messages;
using QuavoNo.ViewModels.Meeting;

namespace QuavoNo.ViewModels.Base
{
    /// <summary>
    /// Wraps one TinyIoC container. Every member except the static RegisterServices acts on this
    /// instance's own container.
    /// </summary>
    public class Locator
    {
        /// <summary>
        /// Set only in the constructor. It holds every registration made by RegisterServices plus
        /// any later RegisterSingleton calls.
        /// </summary>
        private readonly TinyIoCContainer _container;

        public Locator()
        {
            _container = new TinyIoCContainer();
            // Registration finishes before the constructor returns, so a Locator is never seen
            // with an empty container.
            RegisterServices(_container);
        }

        /// <summary>
        /// Static and takes the container as an argument, so the same registrations can be applied
        /// to any TinyIoC container, not only the one this class owns. Mostly type mappings are
        /// recorded here and implementations are built when resolved; the two messaging clients are
        /// the exception and are created immediately.
        /// </summary>
        public static void RegisterServices(TinyIoCContainer container)
        {
            container.Register<INavigationService, NavigationService>();
            // AsSingleton makes every resolve of IHttpService return the same HttpService object,
            // so any state it keeps is shared by all consumers.
            container.Register<IHttpService, HttpService>().AsSingleton();
            container.Register<IJsonService, JsonService>();
            container.Register<IEventService, EventService>();
            container.Register<IEventAttendeeService, EventAttendeeService>();
            container.Register<ILoginService, LoginService>();
            container.Register<IProfileService, ProfileService>();
            container.Register<ISocialService, SocialService>();
            container.Register<IAnalyticService, AnalyticService>();
            container.Register<IRatingService, RatingService>();
            container.Register<IRegisterService, RegisterService>();
            container.Register<INotificationService, NotificationService>();
            container.Register<ICameraService, CameraService>();
            // The event dispatcher and chat service are also explicit singletons, so code that
            // resolves them at different times reaches the same object.
            container.Register<IEventDispatcher, EventDispatcher>().AsSingleton();
            container.Register<IChatService, ChatService>().AsSingleton();
            container.Register<IAuthService, AuthService>();
            container.Register<IFileService, FileService>();
            container.Register<IMeetingService, MeetingService>();

            #region Managers

            container.Register<IEventManager, EventManager>();
            container.Register<IMeetingManager, MeetingManager>();
            container.Register<IEventAttendeeManager, EventAttendeeManager>();
            container.Register<ILoginManager, LoginManager>();
            container.Register<IRatingManager, RatingManager>();
            container.Register<IMessageManager, MessageManager>();
            container.Register<IGroupManager, GroupManager>();

            #endregion

            #region Messaging

            // A single HttpClient, built on HttpTracer's handler so its requests pass through that
            // handler, is given to both messaging clients below.
            var httpClient = new HttpClient(new HttpTracerHandler());

            // This overload registers an already-built object, so every resolve of IGroupClient
            // returns this one instance. Helper.MessagingBaseUrl is read once here, and a later
            // change to it does not reach either client.
            container.Register<IGroupClient, GroupClient>(new GroupClient(Helper.MessagingBaseUrl, httpClient));
            container.Register<IMessageClient, MessageClient>(new MessageClient(Helper.MessagingBaseUrl, httpClient));

            #endregion

            #region Repository

            // Repositories are mapped by interface like the services. TinyIoC fills their
            // constructor parameters from this container's registrations when they are resolved.
            container.Register<IEventRepository, EventRepository>();
            container.Register<ICustomEventModelRepository, CustomEventModelRepository>();
            container.Register<IAppCustomizationRepository, AppCustomizationRepository>();
            container.Register<IEventFavoriteRepository, EventFavoriteRepository>();
            container.Register<IScheduleRatingRepository, ScheduleRatingRepository>();
            container.Register<ISpeakerRatingRepository, SpeakerRatingRepository>();
            container.Register<IOrganizationRatingRepository, OrganizationRatingRepository>();
            container.Register<IEventAttendeeRepository, EventAttendeeRepository>();
            container.Register<IScheduleFavoriteRepository, ScheduleFavoriteRepository>();
            container.Register<IMeetingFavoriteRepository, MeetingFavoriteRepository>();
            container.Register<IProfileRepository, ProfileRepository>();
            container.Register<IEventAttendeeFavoriteRepository, EventAttendeeFavoriteRepository>();
            container.Register<IMessagesRepository, MessagesRepository>();
            container.Register<IGroupRepository, GroupRepository>();
            container.Register<ILeadsRepository, LeadsRepository>();
            container.Register<IMeetingRepository, MeetingRepository>();

            #endregion
            
            #region ViewModel

            // View models are registered as concrete types with no interface, so callers resolve
            // them by class, for example Resolve<MainViewModel>().
            container.Register<LoginRegisterViewModel>();
            container.Register<MenuViewModel>();
            container.Register<ExtendedSplashViewModel>();
            container.Register<TestViewModel>();
            container.Register<EventsViewModel>();
            container.Register<SpeakerListViewModel>();
            container.Register<EventDetailsGridViewModel>();
            container.Register<OrganizationListViewModel>();
            container.Register<FaqListViewModel>();
            container.Register<MapViewModel>();
            container.Register<ExtendedNavigationViewModel>();
            container.Register<WebBrowserViewModel>();
            container.Register<UserEventsViewModel>();
            container.Register<SpeakerDetailsViewModel>();
            container.Register<PopupWithEntryViewModel>();
            container.Register<ScheduleListViewModel>();
            container.Register<ScheduleDetailsViewModel>();
            container.Register<OrganizationDetailsViewModel>();
            container.Register<PopupWithQuestionViewModel>();
            container.Register<PopupWithEntryAndRatingViewModel>();
            container.Register<AttendeeListViewModel>();
            container.Register<AttendeeDetailsViewModel>();

            container.Register<ProfileViewModel>();

            container.Register<PhotosListViewModel>();
            container.Register<PhotoDetailsViewModel>();
            container.Register<PDFListViewModel>();
            container.Register<VideosListViewModel>();
            container.Register<SocialMediaPostListViewModel>();
            container.Register<EventInfoViewModel>();
            container.Register<PagesListViewModel>();
            container.Register<SettingsViewModel>();
            container.Register<MainViewModel>();
            container.Register<FloatingGridViewModel>();
            container.Register<SignInViewModel>();
            container.Register<SignupMainViewModel>();
            container.Register<SignupStepOneViewModel>();
            container.Register<SignupStepTwoViewModel>();
            container.Register<ForgotPasswordViewModel>();
            container.Register<ForgotPasswordConfirmationViewModel>();
            container.Register<NotificationsViewModel>();
            container.Register<EditProfileViewModel>();
            container.Register<UserScheduleListViewModel>();
            container.Register<PopupImageControlViewModel>();
            container.Register<PopupQRCodeImageViewModel>();
            container.Register<PDFViewerViewModel>();

            container.Register<SocialMediaDetailsViewModel>();

            container.Register<MessagesCreateGroupViewModel>();
            container.Register<MessagesDetailsViewModel>();
            container.Register<MessagesListViewModel>();
            container.Register<MessagesCreateGroupStepTwoViewModel>();

            container.Register<MoreViewModel>();
            container.Register<MeetingsViewModel>();
            container.Register<CreateNewMeetingViewModel>();
            container.Register<CreateMeetingStepTwoViewModel>();
            container.Register<MeetingsDetailsViewModel>();

            #endregion
        }

        /// <summary>
        /// Adds a singleton mapping to this instance's container after startup. The constraints
        /// require T to be a class that implements TInterface.
        /// </summary>
        public void RegisterSingleton<TInterface, T>()
            where TInterface : class
            where T : class, TInterface
        {
            _container.Register<TInterface, T>().AsSingleton();
        }

        /// <summary>
        /// Returns whatever the container builds or holds for T. An interface with no registration
        /// cannot be constructed, and TinyIoC throws a resolution exception.
        /// </summary>
        public T Resolve<T>() where T : class
        {
            return _container.Resolve<T>();
        }

        /// <summary>
        /// Non-generic form for callers that only have a Type at run time; they must cast the
        /// returned object.
        /// </summary>
        public object Resolve(Type type)
        {
            return _container.Resolve(type);
        }

        /// <summary>
        /// Static field initializers run in textual order, so this Lazy must be declared before
        /// Instance. Otherwise Instance would read a null field during type initialization.
        /// </summary>
        private static readonly Lazy<Locator> _appContainer = new Lazy<Locator>(() => new Locator());

        /// <summary>
        /// Reading Value in a field initializer creates the Locator as soon as the class is
        /// initialized, so the Lazy does not delay construction past the first use of Locator.
        /// Every later read of Instance returns that same object.
        /// </summary>
        public static readonly Locator Instance = _appContainer.Value;
    }
}
