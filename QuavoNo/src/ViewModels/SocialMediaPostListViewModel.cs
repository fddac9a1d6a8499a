/*
 * Lists the social posts of one event and lets the user publish a new post with an optional photo.
 * InitializeAsync takes the title and event id from a NavigationModel<string>, and RefreshCommand
 * uses that stored id to fetch posts and rebuild Collection, which also sets State. Composing
 * shares state across calls: Text is bound to the input, the camera or gallery callback fills
 * ImageUrl and selectedImage, and CreateNewSocialPost encodes the image as base64, uploads it and
 * clears that image state in every outcome. CancelCommand drops a pending image without posting.
 */
using QuavoNo.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using AsyncAwaitBestPractices.MVVM;
using FFImageLoading;
using QuavoNo.Enums;
using QuavoNo.Models;
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models.Feed;
using QuavoNo.Services.Camera;
using QuavoNo.Services.Social;
using QuavoNo.ViewModels.Base;
using QuavoNo.Views.PopUp;
using Plugin.Media.Abstractions;
using ReactiveUI.Fody.Helpers;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Sharpnado.TaskMonitor;
using Xamarin.Essentials;
using Xamarin.Forms;
using AsyncCommand = AsyncAwaitBestPractices.MVVM.AsyncCommand;
using INavigation = Xamarin.Forms.INavigation;
using Permissions = Xamarin.Essentials.Permissions;
using StateSquid = Xamarin.Forms.StateSquid;

namespace QuavoNo.ViewModels
{
    public class SocialMediaPostListViewModel : BaseListViewModelBase<SocialModel>
    {
        readonly ISocialService _socialService;
        readonly ICameraService cameraService;
        
        [Reactive]
        public string ImageUrl { get; set; }

        [Reactive]
        public string Text { get; set; }

        [Reactive]
        public bool ShowFloatingButton { get; set; }

        [Reactive]
        public int CollectionViewHeight { get; set; }

        /// <summary>
        /// Set only by InitializeAsync; until then RefreshCommand loads nothing and State stays
        /// Loading.
        /// </summary>
        string _eventid;
        
        public override string PageAnalytics => "Social Post List View";


        public SocialMediaPostListViewModel(ISocialService socialService, ICameraService cameraService)
        {
            _socialService = socialService;
            this.cameraService = cameraService;
            ShowFloatingButton = true;
        }

        /// <summary>
        /// Photo bytes, read with rotation applied, held between picking an image and posting it.
        /// </summary>
        private byte[] selectedImage { get; set; }

        /// <summary>
        /// Base64 form of selectedImage, built at send time; an empty value leads to a text-only
        /// post.
        /// </summary>
        private string imageBase64String { get; set; }
        public override async Task InitializeAsync(object navigationData)
        {
            // The notice appears once: the accepted flag is stored only after the popup returns,
            // and only while the feature flag is on.
            if (FlockFeature.FeatureEnabled(eFlockFeature.SocialFeedWarning) && !AppSettings.SocialMediaTermsAccepted)
            {
                await OpenGenericPopupModal(null, "All images taken and uploaded during the Northwind Convention 2022 are done with your consent given at registration. Images may be used for social or marketing purposes.", ModalType.Success, "Hi!");
                AppSettings.SocialMediaTermsAccepted = true;
            }

            State = StateSquid.State.Loading;
            AnalyticService.SendFlockAnalyticAsync(App.EventId, PageType.ActivityFeed);
            if (navigationData is NavigationModel<string> navigationModel)
            {
                PageTitle = navigationModel.Title;
                _eventid = navigationModel.Item;
                // The argument is ignored by the parameterless command, which reads _eventid;
                // Execute starts the load without awaiting it, so InitializeAsync returns before
                // the feed arrives.
                RefreshCommand.Execute(_eventid);
            }
        
        }

        public IAsyncCommand NewSocialPostCommand => new AsyncCommand(LoadImagesOrSendPost);
        public IAsyncCommand NewSocialPostPopupCommand => new AsyncCommand(SendSocialPostPopup);
        public IAsyncCommand OpenGalleryCommand => new AsyncCommand(LoadImages);

        private async Task SendSocialPostPopup()
        {
            // Only an exactly empty ImageUrl blocks sending; a null one goes on to
            // CreateNewSocialPost.
            if (ImageUrl == string.Empty) {return;}

            await CreateNewSocialPost();
        }

        public IAsyncCommand<SocialModel> OpenSocialPostCommand => new AsyncCommand<SocialModel>(async socialModel =>
        {
            // A post without a large image opens no details page.
            if (!string.IsNullOrEmpty(socialModel.LargeImageUrl))
            {
                await NavigationService.NavigateToAsync<SocialMediaDetailsViewModel>(socialModel);
            }
        });

        public IAsyncCommand RefreshCommand => new AsyncCommand(async () =>
        {
            IsBusy = true;
            State = StateSquid.State.Loading;

            // IsBusy is cleared here, while State is left to LoadSocialFeed and LoadData.
            if (_eventid != null)
            {
                await LoadSocialFeed(_eventid);
            }
            IsBusy = false;
        });

        public IAsyncCommand CancelCommand => new AsyncCommand(async () =>
        {
            // Drops the pending image but keeps Text, then closes every popup.
            ImageUrl = string.Empty;
            selectedImage = null;
            imageBase64String = string.Empty;
            CloseAllCommand.Execute(null);
        });

        async Task LoadImagesOrSendPost()
        {
            // The same button opens the image choice while Text is empty and posts once text is
            // present, with any image already chosen.
            if (string.IsNullOrEmpty(Text))
            {
                await LoadImages();
                return;
            }

            await CreateNewSocialPost();
        }

        async Task LoadImages()
        {
            // Permission results are not checked; the Camera and Gallery buttons of the
            // confirmation popup run CameraTask and GalleryTask.
            await Helper.CheckAndRequestPermissionAsync(new Permissions.StorageWrite());
            await Helper.CheckAndRequestPermissionAsync(new Permissions.StorageRead());
            await OpenGenericPopupWithConfirmation("Add Image", "Take a new photo or select one from your existing photo library", "Camera", "Gallery", CameraTask, GalleryTask, false, false);
            
        }

        private async Task CameraTask()
        {
            var mediaFile = await cameraService.TakePhotoAsync();
            // A null file, as when capture is cancelled, leaves the compose state untouched.
            if (mediaFile != null)
            {
                // The choice popup closes before the compose popup is pushed; binding it to this
                // instance lets it share Text, ImageUrl and the send and cancel commands.
                CloseCommand.Execute(null);
                await PopupNavigation.Instance.PushAsync(new PopupSocialMediaPostView{ BindingContext = this });
                // ImageUrl holds the local file path for the preview, while selectedImage holds
                // the bytes for upload.
                ImageUrl = mediaFile.Path;
                // The bytes are read with rotation applied, so the uploaded image keeps the
                // orientation seen on screen; the stream and the file are then released.
                using (var stream = mediaFile.GetStreamWithImageRotatedForExternalStorage())
                    selectedImage = stream.ToByteArray();
                mediaFile.Dispose();
            }
        }

        private async Task GalleryTask()
        {
            
            MediaFile mediaFile = await cameraService.PickPhotoAsync();
            if (mediaFile != null)
            {
                // Same steps as CameraTask, for a photo picked from the library.
                CloseCommand.Execute(null);
                await PopupNavigation.Instance.PushAsync(new PopupSocialMediaPostView{ BindingContext = this });
                ImageUrl = mediaFile.Path;
                using (var stream = mediaFile.GetStreamWithImageRotatedForExternalStorage())
                    selectedImage = stream.ToByteArray();
                mediaFile.Dispose();
                
            }
        }

        async Task CreateNewSocialPost()
        {
            try
            {
                State = StateSquid.State.Loading;
                // Encoding happens at send time from whatever selectedImage holds, so an image
                // cleared by CancelCommand is never sent.
                if (selectedImage != null)
                {
                    imageBase64String = Convert.ToBase64String(selectedImage);
                }

                // An empty base64 string picks the two-argument AppStatus, a text-only post;
                // otherwise the image goes with the text.
                var newSocialPost = string.IsNullOrEmpty(imageBase64String)
                    ? new AppStatus(_eventid, Text)
                    : new AppStatus(_eventid, Text, imageBase64String);

                // Popups close before the upload, so the list's loading state shows while it runs.
                CloseAllCommand.Execute(null);
                var result = await _socialService.CreateNewSocialPostAsync(newSocialPost);
                if (result)
                {
                    // Success reloads the feed, which resets State; Text is cleared only here, so
                    // a failed post keeps the typed text.
                    RefreshCommand.Execute(null);
                    Text = string.Empty;
                    ShowFloatingButton = true;
                    return;
                }
                await OpenGenericPopupModal(null, "An error occurred. Please try again later");
                State = StateSquid.State.None;
                ShowFloatingButton = false;
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                await OpenGenericPopupModal(null, "An error occurred. Please try again later");
                State = StateSquid.State.None;
            }
            finally
            {
                // Runs after success, failure or exception, so the next post never reuses this
                // image.
                ImageUrl = string.Empty;
                imageBase64String = string.Empty;
                selectedImage = null;
            }
        }

     
        async Task LoadSocialFeed(string eventId)
        {
            try
            {
                // A null response stays null through ?. and is shown as Empty; otherwise each post
                // is wrapped in a SocialModel.
                var result = (await _socialService.GetSocialPostsAsync(eventId))?.Select(r => new SocialModel(r)).ToList();
                if (result != null)
                {
                    // The mapped list is also kept in ReferenceResults before Collection is
                    // rebuilt.
                    ReferenceResults = result;
                    LoadData(result);
                    return;
                }

                State = StateSquid.State.Empty;
            }
            catch (Exception ex)
            {
                await OpenGenericPopupModal(ex, "", ModalType.Error, "", true);
            }

        }

        public override void LoadData(IEnumerable<SocialModel> list)
        {
            // The collection is replaced, not updated; with zero posts State becomes Empty,
            // otherwise None.
            Collection = new ObservableCollection<SocialModel>(list);

            if (Collection.Any())
            {
                State = StateSquid.State.None;
                return;
            }

            State = StateSquid.State.Empty;
        }
    }
}
