/*
 * Drives the side menu. It picks one of two menu lists depending on whether a login token is
 * stored, loads the user's profile into Detail when logged in, and routes taps on menu items.
 * InitializeAsync fills TopMenuItems before the profile request, so the menu appears even if the
 * profile is slow or missing. Selecting an item runs its AfterNavigationAction first, then
 * navigates to its ViewModelType with the item as navigation data. The Logout item has no view
 * model type and relies only on its action, which logs out and returns to MainViewModel.
 */
using System.Windows.Input;
using MvvmHelpers;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

using Xamarin.Forms;
using ReactiveUI;

using QuavoNo.Models;
using QuavoNo.Enums;
using QuavoNo.ViewModels.Base;
using QuavoNo.Services.Profile;
using QuavoNo.Models.Enums;
using Microsoft.AppCenter.Crashes;
using QuavoNo.Managers.Login;
using MenuItem = QuavoNo.Models.MenuItem;

namespace QuavoNo.ViewModels
{
    public class MenuViewModel : BaseDetailsViewModelBase<UserModel>
    {
        #region Private Members
        /// <summary>
        /// Used only by the Logout item's action.
        /// </summary>
        private readonly ILoginManager _loginManager;
        private readonly IProfileService _profileService;

        private ObservableCollection<MenuItem> _topMenuItems;
        private bool _isLoggedIn;
        #endregion

        /// <summary>
        /// Gets the analytics string for the page
        /// </summary>
        public override string PageAnalytics => "Menu View";

        #region Public Properties

        public ObservableCollection<MenuItem> TopMenuItems
        {
            get => _topMenuItems;
            set => this.RaiseAndSetIfChanged(ref _topMenuItems, value);
        }
        #endregion

        #region Constructors
        public MenuViewModel(ILoginManager loginManager, IProfileService profileService)
        {
            _loginManager = loginManager;
            _profileService = profileService;
            _topMenuItems = new ObservableCollection<MenuItem>();
            // Replaces the collection assigned to the field just above with a range collection,
            // set through the property so change notification is raised.
            TopMenuItems = new ObservableRangeCollection<MenuItem>();
        }
        #endregion

        #region Overrides
        public bool IsLoggedIn
        {
            get => _isLoggedIn;
            set => this.RaiseAndSetIfChanged(ref _isLoggedIn, value);
        }

        public override async Task InitializeAsync(object navigationData)
        {
            // A non-empty stored token is the only test for being logged in; the token is not
            // checked any further here.
            if (!string.IsNullOrEmpty(AppSettings.Token))
            {
                LoadLoggedInMenuItems();
                PageTitle = "Profile";
                // The rest of this method, including the Detail and IsLoggedIn setters, goes on
                // on the UI thread.
                var user = await _profileService.GetUserProfile();
                if (user != null)
                {
                    // Detail stays unchanged when the profile call returns null, yet IsLoggedIn
                    // still becomes true below.
                    Detail = new UserModel(user);
                }

                IsLoggedIn = true;
            }
            else
            {
                LoadDefaultMenuItems();
                IsLoggedIn = false;
            }
        }

        private void LoadDefaultMenuItems()
        {
            // Each load builds a fresh collection, so calling InitializeAsync again replaces the
            // items instead of appending duplicates.
            TopMenuItems = new ObservableRangeCollection<MenuItem>();
            // Help, Contact us and Rate the app set no ViewModelType, and their IsEnabled comes
            // from MenuItem's default. OnSelectMenuItem ignores disabled items and navigates
            // nowhere for items without a type.
            TopMenuItems.Add(new MenuItem
            {
                MenuItemType = MenuItemType.Help,
                Title = "Help"
            });
            TopMenuItems.Add(new MenuItem
            {
                MenuItemType = MenuItemType.Help,
                Title = "Settings",
                ViewModelType = typeof(SettingsViewModel), 
                IsEnabled = true
            });
            TopMenuItems.Add(new MenuItem
            {
                MenuItemType = MenuItemType.Help,
                Title = "Contact us"
            });
            TopMenuItems.Add(new MenuItem
            {
                MenuItemType = MenuItemType.Help,
                Title = "Rate the app"
            });
        }

        private void LoadLoggedInMenuItems()
        {
            TopMenuItems = new ObservableRangeCollection<MenuItem>();
            TopMenuItems.Add(new MenuItem
            {
                MenuItemType = MenuItemType.Help,
                Title = "My Events",
                ViewModelType = typeof(UserEventsViewModel),
                IsEnabled = true
            });
            TopMenuItems.Add(new MenuItem
            {
                MenuItemType = MenuItemType.Help,
                Title = "Settings",
                ViewModelType = typeof(SettingsViewModel), 
                IsEnabled = true
            });
            TopMenuItems.Add(new MenuItem
            {
                MenuItemType = MenuItemType.Help,
                Title = "Logout",
                IsEnabled = true,
                ViewModelType = null,
                AfterNavigationAction = async () =>
                {
                    // LogoutAsync runs synchronously, so logout has finished before navigation.
                    _loginManager.LogoutAsync();
                    await NavigationService.NavigateToAsync<MainViewModel>();
                }
            });
        }

        /// <summary>
        /// Select menu item command
        /// </summary>
        public ICommand SelectMenuItemCommand => new Command<MenuItem>(async (item) => await OnSelectMenuItem(item));

        /// <summary>
        /// Opens the Login/Register Page
        /// </summary>
        public ICommand SignInSignUpCommand => new Command(async () =>
        {
            await NavigationService.NavigateToAsync<LoginRegisterViewModel>();
        });

        /// <summary>
        /// Opens the profile view
        /// </summary>
        public ICommand ProfileCommand => new Command(async () =>
        {
            // Passes the profile loaded in InitializeAsync; if that call returned nothing, Detail
            // holds whatever it had before.
            await NavigationService.NavigateToAsync<ProfileViewModel>(Detail);
        });
        #endregion

        #region Methods

        private async Task OnSelectMenuItem(MenuItem item)
        {
            // For a disabled item, neither its action nor any navigation runs.
            if (!item.IsEnabled)
            {
                return;
            }

            // The action is invoked before the navigation below.
            item.AfterNavigationAction?.Invoke();

            if (item.ViewModelType != null)
            {
                // The selected item itself is passed as navigation data to the target view model.
                await NavigationService.NavigateToAsync(item.ViewModelType, item);
            }
        }

        #endregion
    }
}
