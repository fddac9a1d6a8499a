/*
 * Edits a user profile. InitializeAsync copies the UserModel passed in navigation into bindable
 * fields; first name, last name and email are wrapped in ValidatableObject, with rules added in
 * the constructor. A photo can be taken or picked, which updates Detail and keeps a base64 copy of
 * the image. The country-code picker pushes a selector popup bound to this view model, and its
 * search filters the codes by country name or dialling code. Saving validates the three wrapped
 * fields, builds a User from all fields, adds the dialling code to the number, sends it through
 * the profile service and shows a confirmation popup on success.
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
using QuavoNo.Interfaces;
using QuavoNo.Models;
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models.User;
using QuavoNo.Services.Analytics;
using QuavoNo.Services.Camera;
using QuavoNo.Services.Profile;
using QuavoNo.Validations;
using QuavoNo.ViewModels.Base;
using Microsoft.AppCenter.Crashes;
using ReactiveUI;
using static Xamarin.Essentials.Permissions;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace QuavoNo.ViewModels
{
    public class EditProfileViewModel : BaseDetailsViewModelBase<UserModel>
    {
        /// <summary>
        /// Defaults to South Africa (+27) in the constructor and is not read from the loaded
        /// profile; its DialingCode is put in front of the number on save.
        /// </summary>
        private CountryCode _countryCode;
        private ValidatableObject<string> _firstName;
        private ValidatableObject<string> _lastName;
        private ValidatableObject<string> _email;
        private string _position;
        private string _company;
        private string _mobileNumber;
        private string _bio;
        private string _website;
        private string _profileImageUrl;
        private ObservableCollection<CountryCode> _codes;
        private string _searchTerm;

        public override string PageAnalytics =>  "Edit Profile View";

        public CountryCode CountryCode
        {
            get => _countryCode;
            set => this.RaiseAndSetIfChanged(ref _countryCode, value);
        }
        /// <summary>
        /// Assigning a new wrapper validates it at once. InitializeAsync only sets Value on the
        /// existing wrapper, so it neither runs this setter nor validates.
        /// </summary>
        public ValidatableObject<string> FirstName
        {
            get => _firstName;
            set
            {
                this.RaiseAndSetIfChanged(ref _firstName, value);
                _firstName.Validate();
            }
        }

        public ValidatableObject<string> LastName
        {
            get => _lastName;
            set
            {
                this.RaiseAndSetIfChanged(ref _lastName, value);
                _lastName.Validate();
            }
        }

        public ValidatableObject<string> Email
        {
            get => _email;
            set
            {
                this.RaiseAndSetIfChanged(ref _email, value);
                _email.Validate();
            }
        }

        public string Position
        {
            get => _position;
            set =>  this.RaiseAndSetIfChanged(ref _position, value);
        }

        public string Company
        {
            get => _company;
            set =>  this.RaiseAndSetIfChanged(ref _company, value);
        }

        public string MobileNumber
        {
            get => _mobileNumber;
            set =>  this.RaiseAndSetIfChanged(ref _mobileNumber, value);
        }

        public string Bio
        {
            get => _bio;
            set =>  this.RaiseAndSetIfChanged(ref _bio, value);
        }

        public string Website
        {
            get => _website;
            set =>  this.RaiseAndSetIfChanged(ref _website, value);
        }

        public string ProfileImageUrl
        {
            get => _profileImageUrl;
            set => this.RaiseAndSetIfChanged(ref _profileImageUrl, value);
        }

        public ObservableCollection<CountryCode> Codes
        {
            get => _codes;
            set => this.RaiseAndSetIfChanged(ref _codes, value);
        }

        public string SearchTerm
        {
            get => _searchTerm;
            set
            {
                this.RaiseAndSetIfChanged(ref _searchTerm, value);
                // Each change of the search text runs SearchCommand, so the country list is
                // refilled as the user types.
                SearchCommand.Execute(_searchTerm);
            }
        }

        /// <summary>
        /// Null until a photo is taken or picked; then it holds the rotated image as base64 and is
        /// sent as ProfileImageBase64 on save.
        /// </summary>
        public string Base64String { get; set; }

        private readonly IProfileService profileService;
        private readonly ICameraService cameraService;

        /// <summary>
        /// The wrappers are created before AddValidations so the rules have objects to attach to.
        /// The services are used only later, by the photo and save commands.
        /// </summary>
        public EditProfileViewModel(IProfileService profileService, ICameraService cameraService)
        {
            _codes = new ObservableCollection<CountryCode>();
            _email = new ValidatableObject<string>();
            _firstName = new ValidatableObject<string>();
            _lastName = new ValidatableObject<string>();
            AddValidations();
            _countryCode = new CountryCode("South Africa", "+27", "ZA");
            this.profileService = profileService;
            this.cameraService = cameraService;
        }

        private void AddValidations()
        {
            _email.Validations.Add(new EmailRule { ValidationMessage = "Should be an email address" });
            _firstName.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "First name should not be empty" });
            _lastName.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Last name should not be empty" });
        }

        public IAsyncCommand PhotoCommand => new AsyncCommand(async () =>
        {
            // The popup is given both photo tasks along with the two button labels.
            await OpenGenericPopupWithConfirmation("Add profile picture", "Take a new photo or select one from your existing photo library", "Camera", "Gallery", CameraTask, GalleryTask);
        });

        /// <summary>
        /// A null result leaves everything unchanged. Otherwise the path is written to Detail, not
        /// to ProfileImageUrl, so UpdateProfile sends the URL read at start, and the new image
        /// travels as Base64String.
        /// </summary>
        private async Task CameraTask()
        {
            var photoResult = await cameraService.TakePhotoAsync();
            if (photoResult != null)
            {
                Detail.ProfileImageUrl = photoResult.Path;
                Detail.IsImage = true;
                // The stream, with the image rotated for external storage, is read into a byte
                // array and base64-encoded.
                Base64String = Convert.ToBase64String(photoResult.GetStreamWithImageRotatedForExternalStorage().ToByteArray());
            }
        }

        /// <summary>
        /// Same steps as CameraTask, but the image comes from the photo library.
        /// </summary>
        private async Task GalleryTask()
        {
            var photoResult = await cameraService.PickPhotoAsync();
            if (photoResult != null)
            {
                Detail.ProfileImageUrl = photoResult.Path;
                Detail.IsImage = true;
                Base64String = Convert.ToBase64String(photoResult.GetStreamWithImageRotatedForExternalStorage().ToByteArray());
            }
        }

        public IAsyncCommand SaveCommand => new AsyncCommand(UpdateProfile);

        /// <summary>
        /// Stores the chosen code and closes the selector popup through CloseCommand.
        /// </summary>
        public ICommand SelectCountryCodeCommand => new Command<CountryCode>((countryCode) =>
        {
            CountryCode = countryCode;
            CloseCommand.Execute(null);
        });

        public ICommand SearchCommand => new Command<string>((searchTerm) =>
        {
            // Always filters the full Helper.CountryCodes list, not the current Codes, so clearing
            // the term brings back every code.
            Codes = new ObservableCollection<CountryCode>(Search(searchTerm, Helper.CountryCodes(), "CountryName", "DialingCode"));
        });

        public IAsyncCommand OpenCountryCodeSelectorCommand => new AsyncCommand(async () =>
        {
            // The selector is pushed with animation and this view model as its BindingContext.
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new Views.PopUp.CountryCodeSelectorView { BindingContext = this }, true);
        });


        public override Task InitializeAsync(object navigationData)
        {
            // Any other navigation data leaves Detail null; the fields then stay empty, but Codes
            // is still filled below.
            Detail = navigationData as UserModel;
            if (Detail != null)
            {
                // Values are copied, not bound, so edits change only this view model until
                // SaveCommand builds a new User.
                FirstName.Value = Detail.FirstName;
                LastName.Value = Detail.LastName;
                MobileNumber = Detail.MobileNumber;
                Bio = Detail.Bio;
                Company = Detail.CompanyName;
                Website = Detail.Website;
                Position = Detail.JobTitle;
                ProfileImageUrl = Detail.ProfileImageUrl;
                Email.Value = Detail.Email;
            }

            Codes = new ObservableCollection<CountryCode>(Helper.CountryCodes());
            return base.InitializeAsync(navigationData);
        }

        private async Task UpdateProfile()
        {
            try
            {
                // && stops at the first failing check, so an empty first name leaves LastName and
                // Email unvalidated and their messages unchanged.
                if (FirstName.Validate() && LastName.Validate() && Email.Validate())
                {
                    State = Xamarin.Forms.StateSquid.State.Loading;

                    // A new User is built rather than changing Detail, so only the fields set
                    // below are passed to UpdateUserProfile.
                    var user = new QuavoNo.Models.Models.User.User();
                    user.FirstName = FirstName.Value;
                    user.LastName = LastName.Value;
                    user.Bio = Bio;
                    user.CompanyName = Company;
                    // The chosen dialling code is put in front of the number as entered; for
                    // example "+27" and "821234567" become "+27821234567". A number that already
                    // starts with "+" has its code and is kept as it is.
                    user.MobileNumber = MobileNumber?.StartsWith("+") == true ? MobileNumber : CountryCode.DialingCode + MobileNumber;
                    user.Email = Email.Value;
                    user.ProfileImageUrl = ProfileImageUrl;
                    user.JobTitle = Position;
                    user.Website = Website;
                    user.ProfileImageBase64 = Base64String;
                    var result = await profileService.UpdateUserProfile(user);
                    // On success State stays Loading while the confirmation popup opens; on false
                    // or an exception it returns to None so the form can be used again.
                    if (result)
                    {
                        await NavigationService.NavigateToPopupAsync<ForgotPasswordConfirmationViewModel>("Your profile has been update successfully");
                    }
                    else
                    {
                        State = Xamarin.Forms.StateSquid.State.None;
                    }
                }
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                State = Xamarin.Forms.StateSquid.State.None;
            }
        }

        /// <summary>
        /// Splits the term on spaces and keeps the items that match every token. A token matches
        /// when any listed property, lower-cased, contains it. For "south af" with CountryName and
        /// DialingCode, "South Africa" passes both tokens. An item matching a token in two
        /// properties is added twice for that step, and Distinct removes repeats using
        /// CountryCode's equality.
        /// </summary>
        IEnumerable<CountryCode> Search(string searchWord, IEnumerable<CountryCode> items, params string[] propertiesToSearch)
        {
            try
            {
                // A null or empty term returns the items as they are, which is how an empty search
                // shows the whole list.
                if (string.IsNullOrEmpty(searchWord) || items.AnyOrNull() == false)
                {
                    return items;
                }
                return searchWord.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)
                              .Aggregate(items, (current, token) =>
                              {
                                  List<CountryCode> matchingCodes = new List<CountryCode>();
                                  foreach (string prop in propertiesToSearch)
                                  {
                                      // Each property is looked up by name through reflection for
                                      // every item. A missing property or a null value throws, and
                                      // the catch below then turns the result into an empty list.
                                      var matches = current.Where(p => p.GetType().GetProperty(prop).GetValue(p).ToString()
                                                                            .ToLower().Contains(token.ToLower()));
                                      matchingCodes.AddRange(matches);
                                  }
                                  return matchingCodes;
                              }).Distinct().AsEnumerable();
            }
            catch (Exception e)
            {
                // The error is tracked and printed, and the caller gets an empty list rather than
                // the unfiltered one.
                Crashes.TrackError(e);
                Console.WriteLine(e);
            }
            return new List<CountryCode>();
        }
    }
}
