/*
 * Shows one social post passed in as navigation data and lets the user share or save its large
 * image. Both commands hold IsBusy while they request storage permissions, derive a file name from
 * the last segment of LargeImageUrl, and hand the work to platform services from
 * DependencyService. Any exception ends in the generic error popup, and IsBusy is cleared in
 * finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Interfaces;
using QuavoNo.Models;
using QuavoNo.ViewModels.Base;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QuavoNo.ViewModels
{
    public class SocialMediaDetailsViewModel : BaseDetailsViewModelBase<SocialModel>
    {
        public override string PageAnalytics => "Social Media Details View";

        public SocialMediaDetailsViewModel() { }

        public override Task InitializeAsync(object navigationData)
        {
            // A navigation object of another type leaves Detail null, and reading LargeImageUrl in
            // either command then lands in its catch block.
            Detail = navigationData as SocialModel;
            return Task.FromResult(true);
        }

        public ICommand ShareCommand => new Command(async () =>
        {
            IsBusy = true;
            try
            {
                // The storage permission results are not checked; the share goes ahead whatever
                // was granted.
                await Helper.CheckAndRequestPermissionAsync(new Permissions.StorageWrite());
                await Helper.CheckAndRequestPermissionAsync(new Permissions.StorageRead());
                
                // The file name is the last URI segment: for a path /a/b/photo.jpg the segments
                // are "/", "a/", "b/" and "photo.jpg", giving photo.jpg.
                var uri = new Uri(Detail.LargeImageUrl);
                await DependencyService.Get<IShareFile>().ShareRemoteFile(Detail.LargeImageUrl,
                    uri.Segments.LastOrDefault(), "");
            }
            catch (Exception e)
            {
                await OpenGenericPopupModal(e, "");
            }
            finally
            {
                IsBusy = false;
            }
        });
        public ICommand DownloadImageCommand => new Command(async () =>
        {
            IsBusy = true;
            try
            {
                await Helper.CheckAndRequestPermissionAsync(new Permissions.StorageWrite());
                await Helper.CheckAndRequestPermissionAsync(new Permissions.StorageRead());
                var permissionStatus = await Helper.CheckAndRequestPermissionAsync(new Permissions.Photos());
                // Only an explicit Denied stops here; statuses such as Unknown or Restricted go on
                // to the download.
                if (permissionStatus == PermissionStatus.Denied)
                {
                    await OpenGenericPopupModal(null, "Permission has been denied. Please enable permission in settings");
                    IsBusy = false;
                    return;
                }
                var imageBytes = await DependencyService.Get<ILocalFileProvider>().DownloadImage(Detail.LargeImageUrl);

                // A null download ends without a message; finally still clears IsBusy.
                if (imageBytes == null)
                {
                    return;
                }

                var uri = new Uri(Detail.LargeImageUrl);
                // Path.GetFileName on a segment ending in "/" returns an empty name.
                var fileName = Path.GetFileName(uri.Segments.LastOrDefault());

                var savedPath = DependencyService.Get<ILocalFileProvider>().SaveFileToDisk(imageBytes, fileName);
                // A null or empty saved path is treated as a failed save.
                if (!string.IsNullOrEmpty(savedPath))
                {
                    await OpenGenericPopupModal(null, "Image saved succesfully", ModalType.Success);                }
                else
                {
                    await OpenGenericPopupModal(null, "Image not saved. Please try again and check your device permission in settings");
                }
            }
            catch (Exception e)
            {
                await OpenGenericPopupModal(e, "");
            }
            finally
            {
                IsBusy = false;
            }
        });


    }
}
