/*
 * Abstract base for the app's view models, built on ReactiveUI's ReactiveObject so property
 * setters raise change notifications for bindings. Its constructor takes navigation and analytics
 * services from Locator.Instance, so derived view models need no constructor arguments for them.
 * It supplies shared commands for navigation, popups, email, phone, browser and deep links. It
 * also supplies helpers that show a popup and await the user's answer through a
 * TaskCompletionSource that the popup's callback completes. OpenGenericPopupModal turns an
 * exception or plain text into a title and message and shows them in the
 * ExtendedNavigationViewModel popup.
 */
using QuavoNo.Enums;
using QuavoNo.Exceptions;
using QuavoNo.Helpers;
using QuavoNo.Models;
using QuavoNo.Models.Models;
using QuavoNo.Services.Analytics;
using QuavoNo.Services.Login;
using QuavoNo.Services.Navigation;
using QuavoNo.ViewModels.Messages;
using QuavoNo.Views.PopUp;
using Microsoft.AppCenter.Crashes;
using Plugin.StoreReview;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Shiny;
using Shiny.Push;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using AsyncAwaitBestPractices.MVVM;
using Humanizer;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.StateSquid;
using Command = Xamarin.Forms.Command;

namespace QuavoNo.ViewModels.Base
{
    /// <summary>
    /// Derived classes must supply PageAnalytics; every other member has a working default.
    /// </summary>
    public abstract class ViewModelBase : ReactiveObject
    {
        /// <summary>
        /// Despite its name this is a flag, not a count. It is true when the stored notification
        /// count was above zero at construction, and GotoNotificationsViewCommand clears it.
        /// </summary>
        public bool PushNotificationCount
        {
            get => _pushNotificationCount;
            set { this.RaiseAndSetIfChanged(ref _pushNotificationCount, value); }
        }

        /// <summary>
        /// The Fody attribute weaves change notification into this auto-property. The constructor
        /// sets it from the login feature flag.
        /// </summary>
        [Reactive]
        public bool IsLoginEnabled { get; set; }

        /// <summary>
        /// Starts as the opposite of App.EventLoginDisabled.
        /// </summary>
        public bool ShowMessageIcon
        {
            get => _showMessageIcon;
            set { this.RaiseAndSetIfChanged(ref _showMessageIcon, value); }
        }

        /// <summary>
        /// Copied from App.EventId when the view model is created; a later change to App.EventId
        /// does not update this instance.
        /// </summary>
        public string EventId { get; set; } = App.EventId;

        protected readonly INavigationService NavigationService;
        protected readonly IAnalyticService AnalyticService;
        
        private string _pageTitle;
        /// <summary>
        /// Default text shown while loading, until a derived class sets LoadingText.
        /// </summary>
        private string _loadingText = "Please be patient while we get your info...";
        private string _title;
        private bool _isBusy;
        private bool _showError;
        private bool _showNoResults;
        private State _state;
        private string _selectedId;
        private string _gridName;

        public abstract string PageAnalytics { get; }
        
        /// <summary>
        /// Field initializers run before the constructor body, so this flag reflects the stored
        /// count at the moment the view model is built.
        /// </summary>
        private bool _pushNotificationCount = AppSettings.PushNotificationCount > 0;
        private bool _showMessageIcon = !App.EventLoginDisabled;

        /// <summary>
        /// Services come from the shared Locator rather than constructor parameters, so every view
        /// model uses the container's registrations.
        /// </summary>
        protected ViewModelBase()
        {
            NavigationService = Locator.Instance.Resolve<INavigationService>();
            AnalyticService = Locator.Instance.Resolve<IAnalyticService>();

            IsLoginEnabled = FlockFeature.FeatureEnabled(eFlockFeature.LoginEnabled);
        }

        public State State
        {
            get => _state;
            set { this.RaiseAndSetIfChanged(ref _state, value); }
        }

        public bool ShowError
        {
            get => _showError;
            set { this.RaiseAndSetIfChanged(ref _showError, value); }
        }

        public string SelectedId
        {
            get => _selectedId;
            set { this.RaiseAndSetIfChanged(ref _selectedId, value); }
        }

        public bool ShowNoResults
        {
            get => _showNoResults;
            set { this.RaiseAndSetIfChanged(ref _showNoResults, value); }
        }

        public bool IsBusy
        {
            get => _isBusy;
            set { this.RaiseAndSetIfChanged(ref _isBusy, value); }
        }

        public string Title
        {
            get => _title;
            set { this.RaiseAndSetIfChanged(ref _title, value); }
        }

        public string PageTitle
        {
            get => _pageTitle;
            // Every assignment of PageTitle, even an unchanged one, also resets ErrorText to the
            // no-results text. Any custom ErrorText must therefore be set after PageTitle.
            set { this.RaiseAndSetIfChanged(ref _pageTitle, value);
                ErrorText = "No results found.";
                }
        }

        public string LoadingText
        {
            get => _loadingText;
            set { this.RaiseAndSetIfChanged(ref _loadingText, value); }
        }

        public string GridName
        {
            get => _gridName;
            set { this.RaiseAndSetIfChanged(ref _gridName, value); }
        }

        private ICommand _goBackCommand;

        /// <summary>
        /// Created on first access and then cached. If the normal back navigation throws, it
        /// retries once with the true argument; an exception from that retry is not caught here.
        /// </summary>
        public ICommand GoBackCommand => _goBackCommand ?? (_goBackCommand = new AsyncCommand(async () =>
        {
            try
            {
                await NavigationService.NavigateBackAsync();
            }
            catch (Exception)
            {
                await NavigationService.NavigateBackAsync(true);
            }
        }));

        private ICommand _closeCommand;

        /// <summary>
        /// Pops only the topmost popup, and does nothing when no popup is open.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new Command(async () =>
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }));

        private ICommand _closeAllCommand;

        /// <summary>
        /// Same guard as CloseCommand, but removes the whole popup stack.
        /// </summary>
        public ICommand CloseAllCommand => _closeAllCommand ?? (_closeAllCommand = new Command(async () =>
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAllAsync(true);
            }
        }));

        private ICommand _confirmCommand;
        /// <summary>
        /// Answer is stored before the popups are removed, so code that reads Answer after they
        /// close sees the choice.
        /// </summary>
        public ICommand ConfirmCommand => _confirmCommand ?? (_confirmCommand = new Command<bool>(async answer =>
        {
            Answer = answer;
            await PopupNavigation.Instance.PopAllAsync(true);
        }));

        private ICommand _openFloatingGridViewCommand;

        /// <summary>
        /// The string parameter is ignored; the command always opens the floating grid popup.
        /// </summary>
        public ICommand OpenFloatingGridViewCommand => _openFloatingGridViewCommand ?? (_openFloatingGridViewCommand = new Command<string>(async (answer) =>
        {
            await NavigationService.NavigateToPopupAsync<FloatingGridViewModel>(true);
        }));

        /// <summary>
        /// Not cached: each read of this property builds a new command, as with the other
        /// IAsyncCommand properties below. Found tags are shown one per line in an error-style
        /// popup; a null result shows nothing.
        /// </summary>
        public IAsyncCommand ShowPushNotificationsTagsCommand => new AsyncCommand(async () =>
        {
            var tags = FeatureTags.TryGetTags(ShinyHost.Resolve<IPushManager>());

            if (tags != null)
                await OpenGenericPopupModal(null, string.Join(Environment.NewLine, tags.ToList()), ModalType.Error);
        });

        private ICommand _openEmailCommand;
        /// <summary>
        /// Opens the mail composer with a fixed subject, an empty body and the bound address as
        /// recipient. Failures are sent to App Center and not shown to the user.
        /// </summary>
        public ICommand OpenEmailCommand => _openEmailCommand ?? (_openEmailCommand = new Command<string>(async email =>
        {
            try
            {
                await Xamarin.Essentials.Email.ComposeAsync("CYVELIA Events", "", email);
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
            }
        }));

        ICommand _callCommand;
        /// <summary>
        /// Opens the dialer synchronously; errors are only reported to App Center.
        /// </summary>
        public ICommand CallCommand => _callCommand ?? (_callCommand = new Command<string>(number =>
        {
            try
            {
                PhoneDialer.Open(number);

            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
            }
        }));

        ICommand _websiteCommand;
        /// <summary>
        /// Also serves as the fallback for DeepLinkCommand.
        /// </summary>
        public ICommand WebsiteCommand => _websiteCommand ?? (_websiteCommand = new Command<string>(async url =>
        {
            try
            {
                await Browser.OpenAsync(url);
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
            }
        }));

        ICommand _deepLinkCommand;
        /// <summary>
        /// Tries the app scheme first and falls back to the web URL in four cases: an empty scheme,
        /// a scheme no app can open, a launch that returns false, or any exception. For example, a
        /// set scheme with CanOpenAsync false goes straight to WebsiteCommand with the URL.
        /// </summary>
        public ICommand DeepLinkCommand => _deepLinkCommand ?? (_deepLinkCommand = new Command<SocialMediaModel>(async socialMedia =>
        {
            try
            {
                if (string.IsNullOrEmpty(socialMedia.Scheme))
                {
                    // Execute starts the async website command without awaiting it, so its errors
                    // are handled by WebsiteCommand's own catch.
                    WebsiteCommand.Execute(socialMedia.Url);
                    return;
                }

                if (await Launcher.CanOpenAsync(socialMedia.Scheme))
                {
                    if (!await Launcher.TryOpenAsync(socialMedia.Scheme))
                    {
                        WebsiteCommand.Execute(socialMedia.Url);
                    }
                }
                else
                {
                    WebsiteCommand.Execute(socialMedia.Url);
                }
            }
            catch (Exception)
            {
                WebsiteCommand.Execute(socialMedia.Url);
            }
        }));

        /// <summary>
        /// A null or empty name leaves GridName unchanged. For example, "Photos" gives "No photos
        /// yet".
        /// </summary>
        public void SetGridName(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                // Clearing first makes the next assignment always differ from the current value,
                // so a change notification fires even when the same name is set twice.
                GridName = string.Empty;
                GridName = $"No {name.ToLower()} yet";
            }
        }

        public IAsyncCommand GotoNotificationsViewCommand => new AsyncCommand(async () =>
        {
            // Both the stored count and the bound flag are cleared before navigating, so the flag
            // is already false when the user comes back.
            AppSettings.PushNotificationCount = 0;
            PushNotificationCount = false;
            await NavigationService.NavigateToAsync<NotificationsViewModel>();
        });

        public IAsyncCommand GotoMessagesViewCommand => new AsyncCommand(async () =>
        {
            // Blocked when the login feature is off or the event disables login; the user sees a
            // notice popup titled "Hey!" instead.
            if (!FlockFeature.FeatureEnabled(eFlockFeature.LoginEnabled) || App.EventLoginDisabled)
            {
                await OpenGenericPopupModal(null, "This feature is not available for this event", ModalType.Success, "Hey!");
                return;
            }

            await NavigationService.NavigateToAsync<MessagesListViewModel>();
        });

        /// <summary>
        /// The argument is a BaseListModel despite its name, and is passed as navigation data to
        /// the image popup.
        /// </summary>
        public IAsyncCommand<BaseListModel> OpenImagePopupViewCommand => new AsyncCommand<BaseListModel>(imageUrl => NavigationService.NavigateToPopupAsync<PopupImageControlViewModel>(imageUrl, true));

        public IAsyncCommand<string> OpenQRCodeViewCommand => new AsyncCommand<string>(qrCodeData => NavigationService.NavigateToPopupAsync<PopupQRCodeImageViewModel>(qrCodeData, true));

        

        /// <summary>
        /// Shows the popup.
        /// </summary>
        /// <param name="exception">Any exceptions that need to be passed</param>
        /// <param name="error">OR just straight error text</param>
        protected async Task OpenGenericPopupModal(Exception exception = null, string error = "", ModalType modalType = ModalType.Error, string popupTitle = "", bool silent = false)
        {
            var title = string.Empty;
            // The starting message is the exception's text when there is one, otherwise the
            // caller's error text.
            var message = exception == null ? error : exception.Message;

            // Every exception is reported to App Center, even when silent is true.
            if (exception != null)
                Crashes.TrackError(exception);

            // This is an exact type match, so subclasses get the generic text instead. Connection
            // errors keep their own message; all others go through GenerateExceptionMessage.
            if (exception?.GetType() == typeof(NotConnectedException))
            {
                message = exception.Message;
            }
            else
                message = GenerateExceptionMessage(exception, error, modalType, message);

            // Permission errors also keep their own message, overriding whatever was chosen above.
            if (exception?.GetType() == typeof(Xamarin.Essentials.PermissionException))
            {
                message = exception.Message;
            }

            // Modal types other than Error and Success leave the title empty.
            switch (modalType)
            {
                case ModalType.Error:

                    title = "Oops, sorry";
                    break;

                case ModalType.Success:
                    title = "Awesome!";
                    break;
            }

            // A closed-event exception overrides both the title and the message set above.
            if (exception?.GetType() == typeof(FlockEventClosedException))
            {
                title = "Event closed :(";
                message = exception.Message;
            }

            // The caller's title is used only when there is no exception. Example: null exception,
            // error "Saved", Success and popupTitle "Done" give title "Done" and message "Saved".
            // An ordinary exception with Error gives "Oops, sorry" and the generic support text.
            if (exception == null && !string.IsNullOrEmpty(popupTitle))
                title = popupTitle;

            // With silent set, the exception is still tracked but no popup is shown.
            if (!silent)
            {
                // The popup view model receives the keys title and errorMessage as navigation
                // data.
                Dictionary<string, string> popupNavigationParameters = new Dictionary<string, string>()
                {
                    {"title", title },
                    {"errorMessage", message }
                };

                await NavigationService.NavigateToPopupAsync<ExtendedNavigationViewModel>(popupNavigationParameters, true);
            }
        }

        /// <summary>
        /// For Error, an exception is replaced by the generic support text, while plain error text
        /// passes through. For any other modal type the incoming message is returned unchanged.
        /// </summary>
        private static string GenerateExceptionMessage(Exception exception, string error, ModalType modalType, string message)
        {
            switch (modalType)
            {
                case ModalType.Error:
                    message = exception != null
                        ? "We seem to be experiencing a technical issue at the moment, please try again shortly or contact support"
                        : error;
                    break;
                case ModalType.Success:
                    break;
            }

            return message;
        }

        /// <summary>
        /// The returned task completes only when the popup raises CallbackEvent; an empty result
        /// comes back as an empty string.
        /// </summary>
        protected async Task<string> OpenGenericPopupWithQuestion(string title, string question, string password)
        {
            // TrySetResult keeps only the first callback, so later callbacks from the same popup
            // cannot fault the awaiting caller.
            var tcs = new TaskCompletionSource<string>();
            var popupPage = new PopupWithEntryView(title, question, password);

            popupPage.CallbackEvent += (sender, o) =>
            {
                if (!string.IsNullOrEmpty(o.ToString()))
                {
                    tcs.TrySetResult(o.ToString());
                }
                else
                {
                    tcs.TrySetResult("");
                }
            };

            // The handler is attached before the push, so no callback is missed.
            await PopupNavigation.Instance.PushAsync(popupPage);

            return await tcs.Task;
        }

        public bool Answer { get; set; }


        public async Task OpenStoreReview()
        {
            // Skipped entirely when the feature is off or the user has already accepted once.
            if (FlockFeature.FeatureEnabled(eFlockFeature.RandomStoreReview) && !AppSettings.StoreReviewAccepted)
            {
                string title = "Enjoying Flock Events?";
                string question = "If you enjoy using Flock Events, would you mind taking a moment to rate it? It won't take more than a minute. Thank you for your support!";

                // One prompt is allowed per 50 engagements. Example: 120 engagements give 2, so
                // with 0 tries the prompt shows. A decline makes tries 1, and since 2 is still
                // greater, the next call prompts again. After a second decline the count must
                // reach 150.
                double eventEngagement = Math.Floor(AppSettings.EngagementCount / (double)50);

                if (eventEngagement > AppSettings.StoreReviewTries)
                {
                    var confirmResponse = await OpenGenericPopupWithConfirmation(title, question, "Cancel", "Continue", closeOnNoTask: true, closeOnYesTask: true);

                    // Accepting opens the store page and sets StoreReviewAccepted, which stops all
                    // later prompts. Declining only increments the tries counter.
                    if (confirmResponse)
                    {
                        CrossStoreReview.Current.OpenStoreReviewPage(FileConstants.AppId());
                        AppSettings.StoreReviewAccepted = true;
                    }
                    else
                        AppSettings.StoreReviewTries++;

                }
            }
        }

        /// <summary>
        /// Uses the same TaskCompletionSource pattern as OpenGenericPopupWithQuestion; a null
        /// callback value is returned as null.
        /// </summary>
        protected async Task<BaseRating> OpenGenericPopupWithQuestionAndRating(string eventId, string pageId, int? rating, FlockRatingType flockRatingType, string text)
        {
            var tcs = new TaskCompletionSource<BaseRating>();
            var popupPage = new PopupWithEntryAndRatingView(eventId, pageId, rating, flockRatingType, text);

            popupPage.CallbackEvent += (sender, o) =>
            {
                if (o != null)
                {
                    tcs.TrySetResult(o);
                }
                else
                {
                    tcs.TrySetResult(null);
                }
            };

            await PopupNavigation.Instance.PushAsync(popupPage);

            return await tcs.Task;
        }


        /// <summary>
        /// noTask, yesTask and the close flags are handed to the popup view. The returned bool is
        /// whatever the popup passes to CallbackEvent.
        /// </summary>
        protected async Task<bool> OpenGenericPopupWithConfirmation(string title, string question, string cancelText = "No", string proceedText = "Yes", Func<Task> noTask = null, Func<Task> yesTask = null, bool closeOnNoTask = true, bool closeOnYesTask = true)
        {
            var tcs = new TaskCompletionSource<bool>();
            var popupPage = new PopupWithQuestionView(title, question, cancelText, proceedText, noTask, yesTask, closeOnNoTask, closeOnYesTask);

            popupPage.CallbackEvent += (sender, o) =>
            {
                tcs.TrySetResult(o);
            };

            await PopupNavigation.Instance.PushAsync(popupPage);

            return await tcs.Task;
        }

        /// <summary>
        /// This is the same text that GenerateExceptionMessage uses for errors that have an
        /// exception.
        /// </summary>
        protected string GeneralExceptionMessage => "We seem to be experiencing a technical issue at the moment, please try again shortly or contact support";

        /// <summary>
        /// The PageTitle setter also writes this.
        /// </summary>
        [Reactive]
        public string ErrorText { get; set; }

        /// <summary>
        /// Called with navigation data. The default does nothing and returns a completed task, so
        /// overriding it is optional.
        /// </summary>
        public virtual Task InitializeAsync(object navigationData)
        {
            return Task.FromResult(false);
        }
    }
}
