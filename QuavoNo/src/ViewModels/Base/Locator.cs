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
    /// Builds one TinyIoC container with every service, manager, repository and screen model, and
    /// exposes it through the static Instance.
    /// </summary>
    public class Locator
    {
        private readonly TinyIoCContainer containerBuilder;

        /// <summary>
        /// Each new Locator owns its own container, so registrations made through RegisterSingleton
        /// on one Locator are not seen by another.
        /// </summary>
        public Locator()
        {
            containerBuilder = new TinyIoCContainer();
            RegisterServices(containerBuilder);
        }

        /// <summary>
        /// Takes any container so the same registration set can fill a container built elsewhere.
        /// Types registered without AsSingleton get a new instance on every Resolve.
        /// </summary>
        public static void RegisterServices(TinyIoCContainer Instance)
        {
            Instance.Register<INavigationService, NavigationService>();
            // Singleton so every consumer shares one HttpService rather than each building its
            // own.
            Instance.Register<IHttpService, HttpService>().AsSingleton();
            Instance.Register<IJsonService, JsonService>();
            Instance.Register<IEventService, EventService>();
            Instance.Register<IEventAttendeeService, EventAttendeeService>();
            Instance.Register<ILoginService, LoginService>();
            Instance.Register<IProfileService, ProfileService>();
            Instance.Register<ISocialService, SocialService>();
            Instance.Register<IAnalyticService, AnalyticService>();
            Instance.Register<IRatingService, RatingService>();
            Instance.Register<IRegisterService, RegisterService>();
            Instance.Register<INotificationService, NotificationService>();
            Instance.Register<ICameraService, CameraService>();
            // The dispatcher and the chat service are singletons, so subscribers and chat state
            // are shared by every screen that resolves them.
            Instance.Register<IEventDispatcher, EventDispatcher>().AsSingleton();
            Instance.Register<IChatService, ChatService>().AsSingleton();
            Instance.Register<IAuthService, AuthService>();
            Instance.Register<IFileService, FileService>();
            Instance.Register<IMeetingService, MeetingService>();

            #region Managers

            Instance.Register<IEventManager, EventManager>();
            Instance.Register<IMeetingManager, MeetingManager>();
            Instance.Register<IEventAttendeeManager, EventAttendeeManager>();
            Instance.Register<ILoginManager, LoginManager>();
            Instance.Register<IRatingManager, RatingManager>();
            Instance.Register<IMessageManager, MessageManager>();
            Instance.Register<IGroupManager, GroupManager>();

            #endregion

            #region Messaging

            // One HttpClient with a tracing handler is created here and shared by both messaging
            // clients below. It lives as long as the registrations that hold it.
            var httpClient = new HttpClient(new HttpTracerHandler());

            // Registered as a ready-made instance, so the container hands back this object every
            // time instead of building a GroupClient from its constructor.
            Instance.Register<IGroupClient, GroupClient>(new GroupClient(Helper.MessagingBaseUrl, httpClient));
            // Uses the same base URL and HttpClient as the group client.
            Instance.Register<IMessageClient, MessageClient>(new MessageClient(Helper.MessagingBaseUrl, httpClient));

            #endregion

            #region Repository

            Instance.Register<IEventRepository, EventRepository>();
            Instance.Register<ICustomEventModelRepository, CustomEventModelRepository>();
            Instance.Register<IAppCustomizationRepository, AppCustomizationRepository>();
            Instance.Register<IEventFavoriteRepository, EventFavoriteRepository>();
            Instance.Register<IScheduleRatingRepository, ScheduleRatingRepository>();
            Instance.Register<ISpeakerRatingRepository, SpeakerRatingRepository>();
            Instance.Register<IOrganizationRatingRepository, OrganizationRatingRepository>();
            Instance.Register<IEventAttendeeRepository, EventAttendeeRepository>();
            Instance.Register<IScheduleFavoriteRepository, ScheduleFavoriteRepository>();
            Instance.Register<IMeetingFavoriteRepository, MeetingFavoriteRepository>();
            Instance.Register<IProfileRepository, ProfileRepository>();
            Instance.Register<IEventAttendeeFavoriteRepository, EventAttendeeFavoriteRepository>();
            Instance.Register<IMessagesRepository, MessagesRepository>();
            Instance.Register<IGroupRepository, GroupRepository>();
            Instance.Register<ILeadsRepository, LeadsRepository>();
            Instance.Register<IMeetingRepository, MeetingRepository>();

            #endregion
            
            #region ViewModel

            // Concrete screen models are registered by their own type. Each Resolve builds a new
            // one, so screen state is not carried between visits.
            Instance.Register<LoginRegisterViewModel>();
            Instance.Register<MenuViewModel>();
            Instance.Register<ExtendedSplashViewModel>();
            Instance.Register<TestViewModel>();
            Instance.Register<EventsViewModel>();
            Instance.Register<SpeakerListViewModel>();
            Instance.Register<EventDetailsGridViewModel>();
            Instance.Register<OrganizationListViewModel>();
            Instance.Register<FaqListViewModel>();
            Instance.Register<MapViewModel>();
            Instance.Register<ExtendedNavigationViewModel>();
            Instance.Register<WebBrowserViewModel>();
            Instance.Register<UserEventsViewModel>();
            Instance.Register<SpeakerDetailsViewModel>();
            Instance.Register<PopupWithEntryViewModel>();
            Instance.Register<ScheduleListViewModel>();
            Instance.Register<ScheduleDetailsViewModel>();
            Instance.Register<OrganizationDetailsViewModel>();
            Instance.Register<PopupWithQuestionViewModel>();
            Instance.Register<PopupWithEntryAndRatingViewModel>();
            Instance.Register<AttendeeListViewModel>();
            Instance.Register<AttendeeDetailsViewModel>();

            Instance.Register<ProfileViewModel>();

            Instance.Register<PhotosListViewModel>();
            Instance.Register<PhotoDetailsViewModel>();
            Instance.Register<PDFListViewModel>();
            Instance.Register<VideosListViewModel>();
            Instance.Register<SocialMediaPostListViewModel>();
            Instance.Register<EventInfoViewModel>();
            Instance.Register<PagesListViewModel>();
            Instance.Register<SettingsViewModel>();
            Instance.Register<MainViewModel>();
            Instance.Register<FloatingGridViewModel>();
            Instance.Register<SignInViewModel>();
            Instance.Register<SignupMainViewModel>();
            Instance.Register<SignupStepOneViewModel>();
            Instance.Register<SignupStepTwoViewModel>();
            Instance.Register<ForgotPasswordViewModel>();
            Instance.Register<ForgotPasswordConfirmationViewModel>();
            Instance.Register<NotificationsViewModel>();
            Instance.Register<EditProfileViewModel>();
            Instance.Register<UserScheduleListViewModel>();
            Instance.Register<PopupImageControlViewModel>();
            Instance.Register<PopupQRCodeImageViewModel>();
            Instance.Register<PDFViewerViewModel>();

            Instance.Register<SocialMediaDetailsViewModel>();

            Instance.Register<MessagesCreateGroupViewModel>();
            Instance.Register<MessagesDetailsViewModel>();
            Instance.Register<MessagesListViewModel>();
            Instance.Register<MessagesCreateGroupStepTwoViewModel>();

            Instance.Register<MoreViewModel>();
            Instance.Register<MeetingsViewModel>();
            Instance.Register<CreateNewMeetingViewModel>();
            Instance.Register<CreateMeetingStepTwoViewModel>();
            Instance.Register<MeetingsDetailsViewModel>();

            #endregion
        }

        /// <summary>
        /// Adds a singleton registration to this Locator's own container after construction. A
        /// later registration for the same interface replaces the earlier one.
        /// </summary>
        public void RegisterSingleton<TInterface, T>()
            where TInterface : class
            where T : class, TInterface
        {
            containerBuilder.Register<TInterface, T>().AsSingleton();
        }

        /// <summary>
        /// Fails at runtime if T, or anything its constructor needs, is not registered and cannot
        /// be built by the container.
        /// </summary>
        public T Resolve<T>() where T : class
        {
            return containerBuilder.Resolve<T>();
        }

        /// <summary>
        /// Non-generic form for callers that only know the type at runtime, such as navigation
        /// mapping a model type to an instance.
        /// </summary>
        public object Resolve(Type type)
        {
            return containerBuilder.Resolve(type);
        }

        /// <summary>
        /// The Lazy wrapper is read at once by the static field below, so the container is built
        /// when Locator's static fields are first initialised, not on first use.
        /// </summary>
        private static readonly Lazy<Locator> _appContainer = new Lazy<Locator>(() => new Locator());

        /// <summary>
        /// Shared app-wide Locator. ViewModelBase resolves its services from here, so every
        /// registration must be complete before any screen model is built.
        /// </summary>
        public static readonly Locator Instance = _appContainer.Value;
    }
}
