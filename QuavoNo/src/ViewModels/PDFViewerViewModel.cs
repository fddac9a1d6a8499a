/*
 * Shows a PDF whose URL arrives through navigation. InitializeAsync keeps the remote URL in
 * FileUrl, has the file service download and save the file, and puts the returned value into Url,
 * which is reactive so the view sees the change. ShareCommand later hands both values to the
 * platform share service.
 */
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Interfaces;
using QuavoNo.Models;
using QuavoNo.Services.File;
using QuavoNo.ViewModels.Base;
using Microsoft.AppCenter.Crashes;
using ReactiveUI.Fody.Helpers;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace QuavoNo.ViewModels
{
    public class PDFViewerViewModel : ViewModelBase
    {
        #region Properties

        private readonly IFileService fileService;
        public override string PageAnalytics => "PDF Viewer";
        [Reactive]
        public string Url { get; set; }
        public string FileUrl { get; set; }
        #endregion

        public PDFViewerViewModel(IFileService fileService)
        {
            this.fileService = fileService;
        }

        private async Task DownloadAndShare()
        {
            try
            {
                // Sharing is skipped while IsBusy is true; within this class that is only while
                // InitializeAsync is downloading.
                if (!IsBusy)
                {
                    await DependencyService.Get<IShareFile>().ShareRemoteFile(FileUrl, Url, "Share");
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        #region Methods

        public IAsyncCommand ShareCommand=> new AsyncCommand(DownloadAndShare);

        public override async Task InitializeAsync(object navigationData)
        {

            try
            {
                IsBusy = true;
                if (navigationData is NavigationModel<string> data)
                {
                    PageTitle = data.Title;
                    FileUrl = data.Item;
                    // IsBusy is cleared only after this download returns, which lets sharing
                    // proceed from then on.
                    Url = await fileService.DownloadAndSavePDFFile(data.Item);
                }
                IsBusy = false;
            }
            catch (Exceptions.FlockPermissionException e)
            {
                IsBusy = false;
                await OpenGenericPopupModal(null, e.Message, Enums.ModalType.Error, String.Empty, false);
            }
            catch(Exception e)
            {
                IsBusy = false;
                await OpenGenericPopupModal(e, string.Empty, Enums.ModalType.Error, String.Empty, false);
            }
        }

        #endregion
    }
}
