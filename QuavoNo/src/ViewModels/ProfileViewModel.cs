/*
 * Drives the profile screen. On initialization it checks login, reads the lead feature flag and
 * the local lead store, then loads the user's profile into Detail, moving State through Loading to
 * None or Error. Commands built on that Detail navigate to sign-in, sign-up or editing, turn the
 * profile into a JSON QR payload, scan other users' QR codes into the leads repository, and export
 * the stored leads as a shared CSV file. IsLeadsAvailable and ScannedContacts are recomputed from
 * the repository after initialization and after each successful scan, so they follow the stored
 * leads and not an in-memory list.
 */
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Interfaces;
using QuavoNo.Managers.Login;
using QuavoNo.Models;
using QuavoNo.Models.Leads;
using QuavoNo.Models.Models.Leads;
using QuavoNo.ViewModels.Base;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using ZXing;
using QuavoNo.Repository.Leads;
using QuavoNo.Services.Profile;
using QuavoNo.Services.Camera;
using QuavoNo.ViewModels.SignUp;
using QuavoNo.Services.Json;
using QuavoNo.Services.File;

namespace QuavoNo.ViewModels
{
    public class ProfileViewModel : BaseDetailsViewModelBase<UserModel>
    {
        private readonly IProfileService _profileService;
        private readonly ILoginManager _loginManager;
        private readonly ICameraService cameraService;
        private readonly IJsonService jsonService;
        private readonly ILeadsRepository leadsRepository;
        private readonly IFileService fileService;

        public override string PageAnalytics => "Profile View";

        private ObservableCollection<Profile> _profile;

        public ObservableCollection<Profile> Profile
        {
            get { return _profile; }
            set { this.RaiseAndSetIfChanged(ref _profile, value); }
        }

        /// <summary>
        /// Mirrors the LeadGenerator feature flag; it is read in the constructor, read again on
        /// each logged-in initialization, and forced to false when the user is not logged in.
        /// </summary>
        [Reactive]
        public bool LeadGenerator { get; set; }

        [Reactive]
        public bool IsLeadsAvailable { get; set; }

        [Reactive]
        public int ScannedContacts { get; set; }

        public ProfileViewModel(IProfileService profileService, ILoginManager loginManager, ICameraService cameraService, IJsonService jsonService, ILeadsRepository leadsRepository, IFileService fileService)
        {
            _profileService = profileService;
            _loginManager = loginManager;
            this.cameraService = cameraService;
            this.jsonService = jsonService;
            this.leadsRepository = leadsRepository;
            this.fileService = fileService;
            _profile = new ObservableCollection<Profile>();
            LeadGenerator = QuavoNo.Helpers.FlockFeature.FeatureEnabled(eFlockFeature.LeadGenerator);
        }

        /// <summary>
        /// Each read of these command properties builds a new command instance.
        /// </summary>
        public IAsyncCommand GotoSignInPageCommand => new AsyncCommand(() => NavigationService.NavigateToAsync<SignInViewModel>());

        public IAsyncCommand GotoSignUpPageCommand => new AsyncCommand(() => NavigationService.NavigateToAsync<SignupMainViewModel>());

        public IAsyncCommand GotoEditProfilePageCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    // A non-empty token counts as signed in, and the current Detail is passed so
                    // the editor opens on the loaded profile; without a token the user is sent to
                    // sign-up.
                    if (!string.IsNullOrEmpty(AppSettings.Token))
                        await NavigationService.NavigateToAsync<EditProfileViewModel>(Detail);
                    else
                        await NavigationService.NavigateToAsync<SignupMainViewModel>();

                });
            }
        }

        public void IsUserLoggedIn()
        {
            // Re-runs initialization only when the user is now logged in and the page last ended
            // in Error; a page already showing a profile is left as is.
            if (Helpers.Helper.IsLoggedIn && State == Xamarin.Forms.StateSquid.State.Error)
            {
                InitializeAsync("");
            }
        }

        public ICommand OpenQRCodeCommand
        {
            get
            {
                return new Command(() => {
                    // Packs five profile fields into the payload that OpenQRCodeScanner decodes on
                    // another device; the JSON text goes to the base OpenQRCodeViewCommand for
                    // display.
                    var qRCodeModel = new Models.Leads.QRCodeModel(Detail.FirstName, Detail.LastName, Detail.Email, Detail.MobileNumber, Detail.CompanyName);
                    var json = jsonService.Serialize(qRCodeModel, new JsonSerializerSettings());
                    OpenQRCodeViewCommand.Execute(json);

                });
            }
        }

        public IAsyncCommand OpenQRCodeScannerCommand
        {
            get => new AsyncCommand(OpenQRCodeScanner);
        }

        public ICommand DownloadReportCommand
        {
            get => new Command(async () => { await DownloadReport(); });
        }

        private async Task DownloadReport()
        {
            try
            {
                // Write and read storage permissions are requested before any file work; an
                // exception anywhere up to the share step lands in the catch and is shown as an
                // error popup.
                await Helper.CheckAndRequestPermissionAsync<Permissions.StorageWrite>(new Permissions.StorageWrite());
                await Helper.CheckAndRequestPermissionAsync<Permissions.StorageRead>(new Permissions.StorageRead());
                // Every stored lead becomes one report row; an empty repository gives an empty
                // list, which is still saved and shared.
                var qrCodeList = leadsRepository.FindAll().ToList();
                var leadReportModels = new List<LeadReportModel>();
                foreach (var item in qrCodeList)
                {
                    leadReportModels.Add(new LeadReportModel(item));
                }
                // The save comes first because ShareCSVFIle is given no data of its own.
                fileService.SaveCSVFile(leadReportModels);
                fileService.ShareCSVFIle();
            }
            catch (Exception ex)
            {
                await OpenGenericPopupModal(ex, "", ModalType.Error);
            }
        }

        private async Task OpenQRCodeScanner()
        {
            try
            {
                // A null result means no code was read, and the method ends without any popup.
                var result = await cameraService.BarcodeScan();

                if (result != null)
                {
                    // The scanned text is expected to be the JSON built by OpenQRCodeCommand; a
                    // deserialization exception goes to the catch, while a null model is ignored
                    // without a message.
                    var lead = Models.Converter.DeserializeObject<QRCodeModel>(result.Text, Models.Converter.Settings);
                    if (lead != null)
                    {
                        if (AddLead(lead))
                        {
                            await OpenGenericPopupModal(null, "Contact added succesfully", ModalType.Success, "Great!");
                            // Counts are refreshed from the repository so the page reflects the
                            // newly stored lead.
                            IsLeadsAvailable = leadsRepository.FindAll().AnyOrNull() && LeadGenerator;
                            ScannedContacts = leadsRepository.FindAll().Count();
                        }
                        else
                        {
                            await OpenGenericPopupModal(null, "Failed to add contact, please try again.", ModalType.Error, "Oops, sorry");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                await OpenGenericPopupModal(ex, "", ModalType.Error);
            }
        }

        private bool AddLead(QRCodeModel qRCodeModel)
        {
            try
            {
                // A fresh GUID replaces any Id carried in the scanned payload, so each scan is
                // stored under its own Id.
                qRCodeModel.Id = Guid.NewGuid().ToString();
                return leadsRepository.Create(qRCodeModel);
            }
            catch (Exception ex)
            {
                // Failures are logged and reported as false, which the scanner turns into the
                // failed-contact popup.
                Crashes.TrackError(ex);
            }
            return false;
        }

        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                // Logged-out users get the Error state with the lead feature off, and neither the
                // repository nor the profile service is touched.
                if (!Helpers.Helper.IsLoggedIn)
                {
                    State = Xamarin.Forms.StateSquid.State.Error;
                    LeadGenerator = false;
                    return;
                }
                LeadGenerator = QuavoNo.Helpers.FlockFeature.FeatureEnabled(eFlockFeature.LeadGenerator);
                IsLeadsAvailable = leadsRepository.FindAll().AnyOrNull() && LeadGenerator;
                ScannedContacts = leadsRepository.FindAll().Count();
                PageTitle = "Profile";
                // Loading is set only after the local lead counts are read, just before the remote
                // profile call.
                State = Xamarin.Forms.StateSquid.State.Loading;

                // ConfigureAwait(false) means the State and Detail updates below may run off the
                // calling context.
                var response = await _profileService.GetUserProfile().ConfigureAwait(false);

                // A null response and any exception both end in Error, which IsUserLoggedIn later
                // uses as its cue to retry.
                if (response == null)
                {
                    State = Xamarin.Forms.StateSquid.State.Error;
                }
                else
                {
                    PageTitle = "Your profile";
                    Detail = new UserModel(response);
                    State = Xamarin.Forms.StateSquid.State.None;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                State = Xamarin.Forms.StateSquid.State.Error;
            }
        }
    }
}
