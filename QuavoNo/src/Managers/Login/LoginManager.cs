/*
 * Signs users in and out. Every sign-in path, whether a password, a new registration or an
 * external provider, ends in LoginAsync. LoginAsync calls the login service and, when the response
 * is not null, stores the sign-in time in AppSettings and passes the access token to the auth
 * service. Logout clears the stored token and sign-in time, then calls Reset(false) on each of the
 * eleven repositories held here.
 */
using System;
using System.Threading.Tasks;
using QuavoNo.Managers.Events;
using QuavoNo.Models;
using QuavoNo.Models.Models.Attendee;
using QuavoNo.Repository.Custom;
using QuavoNo.Repository.Events;
using QuavoNo.Repository.Events.Attendee;
using QuavoNo.Repository.Events.Attendee.Favorite;
using QuavoNo.Repository.Events.Favorite;
using QuavoNo.Repository.Events.Schedule;
using QuavoNo.Repository.Meeting;
using QuavoNo.Repository.OrganizationRating;
using QuavoNo.Repository.ScheduleRating;
using QuavoNo.Repository.SpeakerRating;
using QuavoNo.Services.Auth;
using QuavoNo.Services.Login;

namespace QuavoNo.Managers.Login
{
    public class LoginManager : ILoginManager
    {
        /// <summary>
        /// The login service makes the sign-in and account calls, and the auth service receives the
        /// token. The repositories below are used only by LogoutAsync, which resets them.
        /// </summary>
        private readonly ILoginService _loginService;
        private readonly IEventAttendeeRepository _eventAttendeeRepository;
        private readonly IEventRepository _eventRepository;
        private readonly ICustomEventModelRepository _customEventModelRepository;
        private readonly IEventFavoriteRepository _eventFavoriteRepository;
        private readonly IScheduleFavoriteRepository _scheduleFavoriteRepository;
        private readonly IOrganizationRatingRepository _organizationRatingRepository;
        private readonly IScheduleRatingRepository _scheduleRatingRepository;
        private readonly ISpeakerRatingRepository _speakerRatingRepository;
        private readonly IEventAttendeeFavoriteRepository _eventAttendeeFavoriteRepository;
        private readonly IAuthService _authService;
        private readonly IMeetingFavoriteRepository meetingFavoriteRepository;
        private readonly IMeetingRepository meetingRepository;

        public LoginManager(ILoginService loginService,
                            IEventAttendeeRepository eventAttendeeRepository,
                            IEventRepository eventRepository,
                            ICustomEventModelRepository customEventModelRepository,
                            IEventFavoriteRepository eventFavoriteRepository,
                            IScheduleFavoriteRepository scheduleFavoriteRepository,
                            IOrganizationRatingRepository organizationRatingRepository,
                            IScheduleRatingRepository scheduleRatingRepository,
                            ISpeakerRatingRepository speakerRatingRepository,
                            IEventManager eventManager,
                            IAuthService authService,
                            IMeetingFavoriteRepository meetingFavoriteRepository,
                            IMeetingRepository meetingRepository,
                            IEventAttendeeFavoriteRepository eventAttendeeFavoriteRepository)
        {
            _loginService = loginService;
            _eventAttendeeRepository = eventAttendeeRepository;
            _eventRepository = eventRepository;
            _customEventModelRepository = customEventModelRepository;
            _eventFavoriteRepository = eventFavoriteRepository;
            _scheduleFavoriteRepository = scheduleFavoriteRepository;
            _organizationRatingRepository = organizationRatingRepository;
            _scheduleRatingRepository = scheduleRatingRepository;
            _speakerRatingRepository = speakerRatingRepository;
            _authService = authService;
            this.meetingFavoriteRepository = meetingFavoriteRepository;
            this.meetingRepository = meetingRepository;
            _eventAttendeeFavoriteRepository = eventAttendeeFavoriteRepository;
        }

        /// <summary>
        /// Returns true only when the service gives a non-null response. A null response or any
        /// exception from the service both give false, so callers cannot tell a rejected sign-in
        /// from a failed request.
        /// </summary>
        public async Task<bool> LoginAsync(string username, string password)
        {
            try
            {
                var response = await _loginService.Login(username, password);

                if (response != null)
                {
                    // The sign-in time and the token are written only on success. A failed attempt
                    // leaves any earlier values untouched.
                    AppSettings.LastTimeSignIn = DateTime.Now;
                    _authService.SetAuthToken(response.AccessToken);

                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Registers the user, then signs in with the same email and password. Because &amp;&amp;
        /// short-circuits, LoginAsync runs only when registration reports Success. Exceptions from
        /// Register are not caught here, unlike those inside LoginAsync.
        /// </summary>
        public async Task<bool> RegisterAsync(Models.Models.User.User user)
        {
            var registered = await _loginService.Register(user);
            return registered.Success && await LoginAsync(user.Email, user.Password);
        }

        /// <summary>
        /// The external providers reuse LoginAsync: a fixed marker string goes in as the username,
        /// and the value the provider returns goes in as the password. A null or empty value stops
        /// before LoginAsync runs and gives false.
        /// </summary>
        public async Task<bool> LinkedInLoginAsync()
        {
            var linkedInUser = await _loginService.LinkedInLogin();
            return !string.IsNullOrEmpty(linkedInUser) && await LoginAsync("@@LinkedIn", linkedInUser);
        }

        public async Task<bool> GoogleLoginAsync()
        {
            var googleUser = await _loginService.GoogleLogin();
            return !string.IsNullOrEmpty(googleUser) && await LoginAsync("@@Google", googleUser);
        }

        /// <summary>
        /// Runs synchronously. The sign-in time is set to a fixed past value and the token is
        /// emptied before any repository is reset.
        /// </summary>
        public void LogoutAsync()
        {
            AppSettings.LastTimeSignIn = new DateTime(1970, 1, 1);
            AppSettings.Token = string.Empty;

            _eventAttendeeRepository.Reset(false);
            _eventRepository.Reset(false);
            _eventFavoriteRepository.Reset(false);
            _customEventModelRepository.Reset(false);
            _organizationRatingRepository.Reset(false);
            _scheduleRatingRepository.Reset(false);
            _speakerRatingRepository.Reset(false);
            _scheduleFavoriteRepository.Reset(false);
            _eventAttendeeFavoriteRepository.Reset(false);
            meetingRepository.Reset(false);
            meetingFavoriteRepository.Reset(false);
        }

        /// <summary>
        /// Both account calls return the service result as it is, and exceptions are not caught.
        /// </summary>
        public async Task<bool> ForgotPasswordAsync(string email)
        {
            return await _loginService.ForgotPassword(email);
        }

        public async Task<bool> DeleteAccountAsync()
        {
            return await _loginService.DeleteUserProfile();
        }

        /// <summary>
        /// Follows the same pattern as the other providers, but the service returns an account
        /// object whose Token is passed on. A null account gives false.
        /// </summary>
        public async Task<bool> AppleLoginAsync()
        {
            var account = await _loginService.AppleLogin();
            return account != null && await LoginAsync("@@Apple", account.Token);
        }
    }
}
