// The account jobs (start, sign in/up, password, profile, more, settings, push subscription, popups),
// one short test each, through the view model NavigationService creates (see AppStartTests).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Newtonsoft.Json;
using QuavoNo.Helpers;
using QuavoNo.Host;
using QuavoNo.Managers.Login;
using QuavoNo.Models;
using QuavoNo.Models.Leads;
using QuavoNo.Models.Models.Register;
using QuavoNo.Models.Models.User;
using QuavoNo.Themes;
using QuavoNo.ViewModels;
using QuavoNo.ViewModels.Base;
using QuavoNo.ViewModels.SignUp;
using QuavoNo.Views.PopUp;
using Rg.Plugins.Popup.Services;
using Shiny;
using Shiny.Push;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using static QuavoNo.Tests.AppStartTests;

namespace QuavoNo.Tests
{
    /// <summary>
    /// xUnit runs the test classes of one collection one after another, so this class never drives
    /// the shared app, its AppSettings and its data while AppStartTests or EventContentJobsTests,
    /// which join the same collection, are running.
    /// </summary>
    [Collection("LiteDB")]
    public class AccountJobsTests : IClassFixture<AppFixture>
    {
        /// <summary>
        /// The fixture goes unused here. Asking xUnit for it makes AppFixture run first, and its
        /// static Lazy starts the server and the app once for the whole run, not once per class.
        /// </summary>
        public AccountJobsTests(AppFixture app)
        {
        }

        [Fact]
        public void A_sign_in_older_than_thirty_days_has_lapsed_when_the_app_starts()
        {
            Home(true);
            // 31 days back is one day past the thirty in the test's name. It is set after Home has
            // signed in, so only the navigation below can lapse the sign-in and clear the token
            // that the next assert checks.
            AppSettings.LastTimeSignIn = DateTime.Now.AddDays(-31);
            Ui(() => Nav.NavigateToAsync<MainViewModel>());

            Assert.True(string.IsNullOrEmpty(AppSettings.Token));
            Assert.Equal(Xamarin.Forms.StateSquid.State.Error, Screen<MainViewModel>().ProfileViewModel.State);
        }

        [Fact]
        public void Sign_in_sends_nothing_with_an_empty_field_and_shows_the_error_for_a_wrong_password()
        {
            Home(false);
            Ui(() => Nav.NavigateToAsync<SignInViewModel>());
            var signIn = Screen<SignInViewModel>();
            // Confirmation is set as in AppStartTests' successful sign-in, so in both tries below
            // the field under test decides the outcome.
            signIn.Confirmation = true;
            signIn.Email.Value = "anna@example.com";
            // With the password left empty the command must not reach the server: ShowError stays
            // false, and the failure shows only as the field's first validation message.
            Run(signIn.LoginCommand);
            Assert.False(signIn.ShowError);
            Assert.Equal("Password should not be empty", signIn.Password.FirstError);

            // Anna#2026 differs by one digit from the Anna#2027 that Home signs in with, so this
            // try passes validation, reaches the server and is refused.
            signIn.Password.Value = "Anna#2026";
            Run(signIn.LoginCommand);
            Assert.True(signIn.ShowError);
            // The same view model instance shows that no navigation took place, since each
            // navigation gives its page a new view model.
            Assert.Same(signIn, Screen<SignInViewModel>());
            Assert.True(string.IsNullOrEmpty(AppSettings.Token));
        }

        [Fact]
        public void Sign_up_with_an_email_in_use_says_why_and_signs_no_one_in()
        {
            Home(false);
            Ui(() => Nav.NavigateToAsync<SignupStepTwoViewModel>(new NavigationModel<Register>(new Register { FirstName = "Ben", LastName = "Two" }, "Step 2 of 2")));
            var stepTwo = Screen<SignupStepTwoViewModel>();
            stepTwo.Email.Value = "ben@example.com";
            stepTwo.Password.Value = "Ben#2027x";
            Run(stepTwo.RegisterCommand);

            // Only the opening words of the error text are checked; whatever follows them may
            // vary.
            Assert.StartsWith("Registration failed", stepTwo.ErrorText);
            Assert.True(string.IsNullOrEmpty(AppSettings.Token));
        }

        [Fact]
        public void Forgot_password_for_an_unknown_email_confirms_nothing()
        {
            Home(false);
            Ui(() => Nav.NavigateToAsync<ForgotPasswordViewModel>());
            var forgot = Screen<ForgotPasswordViewModel>();
            forgot.Email.Value = "nobody@example.com";
            Run(forgot.ForgotPasswordCommand);

            // Staying on the same view model instance is the whole check: no confirmation page
            // replaced it, unlike the ForgotPasswordConfirmationViewModel that the profile save
            // further down lands on.
            Assert.Same(forgot, Screen<ForgotPasswordViewModel>());
        }

        [Fact]
        public void The_profile_tab_shows_the_user_and_their_contact_as_a_qr_code()
        {
            Home(true);
            var profile = Screen<MainViewModel>().ProfileViewModel;
            Assert.Equal("anna@example.com", profile.Detail.Email);

            Run(profile.OpenQRCodeCommand);
            var qr = Screen<PopupQRCodeImageViewModel>();
            // The popup's Detail is the JSON of a QRCodeModel, so reading it back with Json.NET
            // checks that the encoded contact is the signed-in user.
            Assert.Equal("anna@example.com", JsonConvert.DeserializeObject<QRCodeModel>(qr.Detail).Email);
            // Top is read first, then the popup's view tree is walked on the UI thread. Single
            // requires exactly one barcode view, and a non-null Source means its BarcodeValue was
            // not empty, because ZXingBarcodeImageView clears Source for a null or empty value.
            var popup = Top;
            Assert.NotNull(HostPlatform.Run(() => Descendants(popup).OfType<ZXing.Net.Mobile.Forms.ZXingBarcodeImageView>().Single().Source));
        }

        [Fact]
        public void Scanned_contacts_are_counted_and_reported_as_csv_and_other_codes_show_the_error()
        {
            Home(true);
            var profile = Screen<MainViewModel>().ProfileViewModel;
            Run(profile.OpenQRCodeCommand);
            // The scanned text is Anna's own QR payload as the app produced it, so each scan below
            // reads back a valid contact.
            var payload = Screen<PopupQRCodeImageViewModel>().Detail;
            // The counts are checked against this starting value, so scans made earlier in the run
            // do not break the asserts.
            var scanned = profile.ScannedContacts;
            try
            {
                // MobileBarcodeScanner.Scan returns whatever QUAVONO_SCAN_TEXT holds as the scan
                // result, or no result when it is unset.
                Environment.SetEnvironmentVariable("QUAVONO_SCAN_TEXT", payload);
                // Home pops the QR popup still open from above and gives a fresh main page whose
                // profile view model does the scans.
                Home(true);
                profile = Screen<MainViewModel>().ProfileViewModel;
                // Scanning the same contact twice counts twice. With a starting count of 3, the
                // checks below expect 5 contacts and 5 CSV lines holding Anna's email.
                for (var i = 0; i < 2; i++)
                {
                    Run(profile.OpenQRCodeScannerCommand);
                    // Each scan ends in a message popup whose view model is an
                    // ExtendedNavigationViewModel.
                    Assert.Equal("Contact added succesfully", Screen<ExtendedNavigationViewModel>().ErrorMessage);
                }
                Assert.Equal(scanned + 2, profile.ScannedContacts);
                Assert.True(profile.IsLeadsAvailable);

                Run(profile.DownloadReportCommand);
                // The report is read back from the host device folder as Leads.csv, and its first
                // line must be the column header.
                var csv = File.ReadAllLines(Path.Combine(HostDevices.Folder, "Leads.csv"));
                Assert.Equal("FirstName,LastName,Email,MobileNumber,CompanyName", csv[0]);
                Assert.Equal(scanned + 2, csv.Count(l => l.Contains("anna@example.com")));

                // A web URL is not a contact payload, so this scan must open the error popup and
                // leave the count at scanned + 2.
                Environment.SetEnvironmentVariable("QUAVONO_SCAN_TEXT", "https://example.com/not-a-contact");
                Run(profile.OpenQRCodeScannerCommand);
                Assert.Equal("Oops, sorry", Screen<ExtendedNavigationViewModel>().Title);
                Assert.Equal(scanned + 2, profile.ScannedContacts);
            }
            finally
            {
                // Clearing the variable in finally makes later scans end with no result, whatever
                // the outcome here.
                Environment.SetEnvironmentVariable("QUAVONO_SCAN_TEXT", null);
            }
        }

        [Fact]
        public void A_profile_photo_and_a_picked_country_code_are_saved_and_read_back()
        {
            // The GUID in the name keeps this temp file apart from any other. QUAVONO_MEDIA_FILE
            // names it for the photo pick that PhotoCommand starts.
            var photo = Path.Combine(Path.GetTempPath(), "quavono-photo-" + Guid.NewGuid().ToString("N") + ".png");
            File.WriteAllBytes(photo, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGNgAAAAAgABSK+kcQAAAABJRU5ErkJggg=="));
            Environment.SetEnvironmentVariable("QUAVONO_MEDIA_FILE", photo);
            try
            {
                Home(true);
                Run(Screen<MainViewModel>().ProfileViewModel.GotoEditProfilePageCommand);
                var edit = Screen<EditProfileViewModel>();
                Run(edit.PhotoCommand);
                // PhotoCommand opens a question popup, which must be answered yes for the pick to
                // go ahead.
                Run(Screen<PopupWithQuestionViewModel>().YesCommand);
                Run(edit.OpenCountryCodeSelectorCommand);
                Assert.IsType<CountryCodeSelectorView>(Top);
                // Codes.Single on the next line requires the search term set here to leave exactly
                // one country code.
                HostPlatform.Run(() => edit.SearchTerm = "norway");
                Run(edit.SelectCountryCodeCommand, edit.Codes.Single());
                edit.MobileNumber = "90000001";
                Run(edit.SaveCommand);
                Screen<ForgotPasswordConfirmationViewModel>();

                Home(true);
                var user = Screen<MainViewModel>().ProfileViewModel.Detail;
                // The saved number is the picked code followed by the typed digits: +47 and
                // 90000001 give +4790000001, with no second code added.
                Assert.Equal("+4790000001", user.MobileNumber);
                // TrimEnd keeps a single slash before api whether or not ServerUrl ends in '/'.
                // Only the start of the image URL is fixed.
                Assert.StartsWith(Helper.ServerUrl.TrimEnd('/') + "/api/Images/", user.ProfileImageUrl);

                // Saved again unchanged, the number keeps one code; an invalid email is not sent.
                Run(Screen<MainViewModel>().ProfileViewModel.GotoEditProfilePageCommand);
                edit = Screen<EditProfileViewModel>();
                Run(edit.SaveCommand);
                Screen<ForgotPasswordConfirmationViewModel>();
                Home(true);
                Assert.Equal("+4790000001", Screen<MainViewModel>().ProfileViewModel.Detail.MobileNumber);
                Run(Screen<MainViewModel>().ProfileViewModel.GotoEditProfilePageCommand);
                edit = Screen<EditProfileViewModel>();
                // anna.example.com has no @, so Email fails validation and the save must leave the
                // same edit view model on top.
                edit.Email.Value = "anna.example.com";
                Run(edit.SaveCommand);
                Assert.Same(edit, Screen<EditProfileViewModel>());
                Assert.False(edit.Email.IsValid);
            }
            finally
            {
                // This cleanup runs even when an assert fails: the variable is cleared so no later
                // pick finds this file, and then the file is deleted.
                Environment.SetEnvironmentVariable("QUAVONO_MEDIA_FILE", null);
                File.Delete(photo);
            }
        }

        [Fact]
        public void More_asks_support_by_email()
        {
            Home(false);
            Run(Screen<MainViewModel>().MoreViewModel.HelpCommand);

            // DeviceRequests keeps a line for each device request the app made. The latest must be
            // the support email, with its address and subject.
            Assert.Equal("Email to events@eventsapp.example: Support Required - CYVELIA Events", DeviceRequests.All.Last());
        }

        [Fact]
        public void Deleting_the_account_after_confirming_signs_out_for_good()
        {
            Home(false);
            var login = Locator.Instance.Resolve<ILoginManager>();
            // A throwaway account with a random eight-character part is created and deleted, so
            // Anna's account, which the other tests use, is left alone and each run gets a new
            // email.
            var email = "gone-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
            Assert.True(login.RegisterAsync(new User { FirstName = "Gone", LastName = "Soon", Email = email, Password = "Gone#2027x" }).GetAwaiter().GetResult());
            // Home(false) cleared the token and nothing else signs in, so ShowDeleteAccount being
            // true rests on RegisterAsync having left the new user signed in.
            Ui(() => Nav.NavigateToAsync<MainViewModel>());
            var more = Screen<MainViewModel>().MoreViewModel;
            Assert.True(more.ShowDeleteAccount);

            Run(more.DeleteAccountCommand);
            Run(Screen<PopupWithQuestionViewModel>().YesCommand);

            Screen<MainViewModel>();
            Assert.True(string.IsNullOrEmpty(AppSettings.Token));
            // Failing to sign in with the same credentials shows the account is gone on the
            // server, not just signed out locally.
            Assert.False(login.LoginAsync(email, "Gone#2027x").GetAwaiter().GetResult());
        }

        [Fact]
        public void The_theme_picked_in_settings_is_applied_and_kept()
        {
            Home(false);
            Ui(() => Nav.NavigateToAsync<SettingsViewModel>());
            var settings = Top;
            // The picker is looked up by its x:Name on the UI thread. The asserts take index 0 to
            // be dark and index 1 to be light.
            var picker = HostPlatform.Run(() => settings.FindByName<Picker>("themePicker"));
            try
            {
                HostPlatform.Run(() => picker.SelectedIndex = 0);
                Assert.Equal("dark", AppSettings.Theme);
                Assert.Contains(HostPlatform.Run(() => Xamarin.Forms.Application.Current.Resources.MergedDictionaries.ToList()), d => d is DarkTheme);
            }
            finally
            {
                // Resetting to light in finally returns the app to the light theme for the tests
                // that follow, and the assert after it checks that the setting followed.
                HostPlatform.Run(() => picker.SelectedIndex = 1);
            }
            Assert.Equal("light", AppSettings.Theme);
        }

        [Fact]
        public void An_events_attendee_categories_are_offered_once_as_push_tags()
        {
            Home(true);
            // Opening e5 signed in puts the push subscription view on top, listing the event's
            // attendee categories as tags.
            Ui(() => Nav.NavigateToAsync<EventDetailsGridViewModel>("e5"));
            Assert.IsType<PushNotificationSubscriptionView>(Top);
            var grid = Screen<EventDetailsGridViewModel>();
            // Only Guests is selected. The asserts take it to be tag cat2, with cat1 an unselected
            // category whose tag must stay off.
            grid.PushNotificationTags.First(t => t.Name == "Guests").Selected = true;
            Run(grid.UpdatePushNotificationCommand);

            Assert.Contains("cat2", ShinyHost.Resolve<IPushManager>().TryGetTags());
            Assert.DoesNotContain("cat1", ShinyHost.Resolve<IPushManager>().TryGetTags());
            // Opening e5 again must show the grid itself with no popup left, so the subscription
            // is offered only the first time.
            Ui(() => Nav.NavigateToAsync<EventDetailsGridViewModel>("e5"));
            Assert.IsType<EventDetailsGridViewModel>(Top.BindingContext);
            Assert.Empty(PopupNavigation.Instance.PopupStack);
        }

        [Fact]
        public void An_attendees_picture_opens_in_the_image_popup()
        {
            Home(true);
            Ui(() => Nav.NavigateToAsync<EventDetailsGridViewModel>("e1"));
            var grid = Screen<EventDetailsGridViewModel>();
            Ui(() => grid.AssignWork(grid.SectionTitles.First(s => s.Name == "Attendees")));
            // Whether e1's opt-in question shows depends on earlier tests in the run, since
            // EventContentJobsTests opts in to e1 before each of its tests, so the question is
            // answered only when it is present.
            if (Top.BindingContext is PopupWithQuestionViewModel optIn)
                Run(optIn.YesCommand);
            var attendees = Screen<AttendeeListViewModel>();
            Run(attendees.GotoAttendeeDetailsCommand, attendees.Collection.First(a => a.FullName == "Ben Okafor"));
            var details = Screen<AttendeeDetailsViewModel>();

            Run(details.OpenImagePopupViewCommand, details.Detail);
            // Assert.Same requires the popup to hold the very attendee object passed to the
            // command.
            Assert.Same(details.Detail, Screen<PopupImageControlViewModel>().Detail);
        }
    }
}
