/*
 * Drives the full-screen photo view. It receives the whole photo list and the tapped photo, shows
 * a position counter as the title, and offers sharing and saving of the selected photo. The
 * selected photo's Photo value is parsed as a URL, and its last path segment names the shared or
 * saved file. Saving first asks for storage and photo permissions, then downloads the bytes
 * through the platform file provider and writes them to disk, reporting the result in a popup.
 * Both commands set IsBusy while they run and clear it in finally.
 */
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Interfaces;
using QuavoNo.Models;
using QuavoNo.Services.Http;
using QuavoNo.ViewModels.Base;
using ReactiveUI;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Permissions = Xamarin.Essentials.Permissions;

namespace QuavoNo.ViewModels
{

    public class PhotoDetailsViewModel : BaseListViewModelBase<PhotoModel>
    {
        #region Properties

        /// <summary>
        /// Starts as an empty PhotoModel from the constructor, so bindings have an object before
        /// navigation supplies one.
        /// </summary>
        private PhotoModel _selectedPhoto;
        private readonly IHttpService httpService;

        public override string PageAnalytics => "Photo Details View";

        /// <summary>
        /// Gets or sets the selected photo.
        /// </summary>
        /// <value>
        /// The selected photo.
        /// </value>
        public PhotoModel SelectedPhoto
        {
            get => _selectedPhoto;
            set
            {
                this.RaiseAndSetIfChanged(ref _selectedPhoto, value);
            }
        }

        #endregion

        public PhotoDetailsViewModel(IHttpService httpService)
        {
            this._selectedPhoto = new PhotoModel();
            this.httpService = httpService;
        }

        #region Methods

        public override Task InitializeAsync(object navigationData)
        {
            if (navigationData is NavigationModel<PhotoModel> data)
            {
                PageTitle = data.Title;
                // Collection holds the whole list, not just the selected photo.
                Collection = new ObservableCollection<PhotoModel>(data.Items);
                SelectedPhoto = data.Item;
                // This overwrites the navigation title. Id is the zero-based position set by
                // PhotosListViewModel, so the third of ten photos reads 3/10.
                PageTitle = $"{SelectedPhoto.Id + 1}/{Collection.Count}";

            }

            return base.InitializeAsync(navigationData);

        }

        public ICommand ShareCommand => new Command(async () =>
        {
            IsBusy = true;
            try
            {
                // The results of both storage requests are not used here, and sharing continues
                // whatever they return.
                await Helper.CheckAndRequestPermissionAsync(new Permissions.StorageWrite());
                await Helper.CheckAndRequestPermissionAsync(new Permissions.StorageRead());

               
                // Photo must parse as an absolute URI, or the constructor throws and the error
                // popup shows. The last path segment becomes the shared file's name; for example,
                // a path ending /images/cat.jpg gives cat.jpg.
                Uri uri = new Uri(this.SelectedPhoto.Photo);
                await DependencyService.Get<IShareFile>().ShareRemoteFile(this.SelectedPhoto.Photo, uri.Segments.LastOrDefault(), string.Empty);
            }
            catch (Exception ex)
            {
                await OpenGenericPopupModal(ex, string.Empty, ModalType.Error, String.Empty, false);
            }
            finally
            {
                IsBusy = false;
            }
        });

        public ICommand DowmloadImageCommand => new Command(async () =>
        {
            IsBusy = true;
            try
            {
                try
                {
                    // On Android, write permission is requested only below OS major version 13. On
                    // every other platform it is requested each time.
                    if (DeviceInfo.Platform == DevicePlatform.Android)
                    {
                        if (DeviceInfo.Version.Major < 13)
                        {
                            await Helper.CheckAndRequestPermissionAsync(new Permissions.StorageWrite());
                        }
                    }
                    else
                    {
                        await Helper.CheckAndRequestPermissionAsync(new Permissions.StorageWrite());
                    }
                    await Helper.CheckAndRequestPermissionAsync(new Permissions.StorageRead());
                    // Only the Photos result can stop the save, and only when it is Denied; any
                    // other status lets the download go ahead.
                    var status = await Helper.CheckAndRequestPermissionAsync(new Permissions.Photos());
                    if (status == PermissionStatus.Denied)
                    {
                        await OpenGenericPopupModal(null, "Media permission has been denied. Please enable permission in settings", ModalType.Error, "", false);
                        IsBusy = false;
                        return;
                    }
                    var imageBytes = await DependencyService.Get<ILocalFileProvider>().DownloadImage(this.SelectedPhoto.Photo);

                    if (imageBytes == null)
                    {
                        // if we didn't get anything back it's most likely because the permissions are denied
                        // return from this method and don't ask user to set permissions as they have probably denied the permission
                        return;
                    }
                    else
                    {
                        Uri uri = new Uri(this.SelectedPhoto.Photo);
                        // Path.GetFileName keeps only what follows the last separator. A URL
                        // ending in a slash has a last segment such as images/ and so gives an
                        // empty name.
                        var filename = Path.GetFileName(uri.Segments.LastOrDefault());
                        var savedPath = DependencyService.Get<ILocalFileProvider>().SaveFileToDisk(imageBytes, filename);
                        // SaveFileToDisk's result is treated as failed when it is null or empty.
                        if (!string.IsNullOrEmpty(savedPath))
                        {
                            await OpenGenericPopupModal(null, "Image saved succesfully", ModalType.Success, string.Empty, false);

                        }
                        else
                        {
                            await OpenGenericPopupModal(null, "Image not saved. Please try again and check your device permission in settings", ModalType.Error, string.Empty, false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    await OpenGenericPopupModal(ex, string.Empty, ModalType.Error, String.Empty, false);
                    // This return still passes through the outer finally, which clears IsBusy.
                    return;
                }
            }
            finally
            {
                // Runs on every exit from the command, including the early returns for denied
                // permission and missing bytes.
                IsBusy = false;
            }
        });
        #endregion
    }
}
