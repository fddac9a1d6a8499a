/*
 * Holds the shared state and navigation for detail pages. Its bound properties raise ReactiveUI
 * change notifications, and two commands turn a tapped item into navigation. The web-view command
 * sends an analytic event without awaiting it, then opens a browser page for a video or the PDF
 * viewer for a document, passing a NavigationModel with the URL and a title. The photo command
 * rebuilds the Detail's photos as a numbered gallery and opens the photo details page with the
 * tapped photo preselected. ShowMeetingButton is copied from App when the instance is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Models;
using QuavoNo.Models.Enums;
using QuavoNo.ViewModels.Meeting;
using ReactiveUI;
using Xamarin.Forms;

namespace QuavoNo.ViewModels.Base
{
    /// <summary>
    /// Base for detail pages holding a Detail item, with navigation to videos, PDFs and a photo
    /// gallery.
    /// </summary>
    public abstract class BaseDetailsViewModelBase<T> : ViewModelBase where T : class
    {
        private int _rating;
        private Dictionary<string, string> _customValues;
        private bool _showButton;
        /// <summary>
        /// The item being shown. The photo command reads it only as a BaseListModel, so other
        /// detail types give it no photo list.
        /// </summary>
        private T _detail;
        private ICommand _gotoWebViewPageCommand;
        #region public properties
        public int Rating
        {
            get => _rating;
            set => this.RaiseAndSetIfChanged(ref _rating, value);
        }

        public Dictionary<string, string> CustomValues
        {
            get => _customValues;
            set => this.RaiseAndSetIfChanged(ref _customValues, value);
        }

        public bool ShowButton
        {
            get => _showButton;
            set => this.RaiseAndSetIfChanged(ref _showButton, value);
        }
        
        public T Detail
        {
            get => _detail;
            set => this.RaiseAndSetIfChanged(ref _detail, value);
        }

        /// <summary>
        /// Built lazily once and cached. An argument that is neither VideoModel nor PDFModel is
        /// ignored.
        /// </summary>
        public ICommand GotoWebViewPageCommand => _gotoWebViewPageCommand ??
                                                  (_gotoWebViewPageCommand =
                                                      new Command<object>(async model =>
                                                      {
                                                          // The two type tests are separate ifs, not an
                                                          // else-if chain, so each matching branch runs in
                                                          // turn.
                                                          if (model is VideoModel video)
                                                          {
                                                              // The analytic call is not awaited, so navigation
                                                              // starts without waiting for it to finish.
                                                              AnalyticService.SendFlockAnalyticAsync(App.EventId, 
                                                                  PageType.EventWatchDetailsView, video.Id.ToString());
                                                              await NavigationService.NavigateToAsync<WebBrowserViewModel>(new NavigationModel<string>(video.Url, video.Description));
                                                          }

                                                          if (model is PDFModel pdf)
                                                          {
                                                              AnalyticService.SendFlockAnalyticAsync(App.EventId, 
                                                                  PageType.EventReadDetailsPage, pdf.Id.ToString());
                                                              await NavigationService.NavigateToAsync<PDFViewerViewModel>(new NavigationModel<string>(pdf.Url, pdf.Name));
                                                          }
                                                      }));
        #endregion
        #region command
        /// <summary>
        /// A new AsyncCommand is built on every read of this property, unlike the cached web-view
        /// command.
        /// </summary>
        public IAsyncCommand<PhotoJson> GotoPhotoDetailsPageCommand => new AsyncCommand<PhotoJson>(async photoJson =>
        {
            var photos = new List<PhotoModel>();
            // If Detail is not a BaseListModel, or its Photos is null, list is null and Any
            // throws.
            var list = (Detail as BaseListModel)?.Photos;
            // With an empty Photos list the loop is skipped, photos stays empty and navigation
            // still happens, with no photo selected.
            if (list.Any())
            {
                // Id is the photo's position in the gallery, while Identifier keeps the source
                // photo id.
                int i = 0;
                foreach (var photo in list)
                {
                    // IdAnimation gets a fresh Guid on every run, so the same photo gets a
                    // different animation id each time the gallery opens.
                    photos.Add(new PhotoModel
                    {
                        Id = i,
                        Photo = photo.Photo,
                        Description = photo.Description,
                        IdAnimation = $"photo{Guid.NewGuid()}",
                        Identifier = photo.Id,
                    });
                    i++;
                }
            }
            // The selection is matched by Photo value, not by id, and the first equal entry wins.
            // For three photos where the tapped one's Photo equals the second, the gallery Ids are
            // 0, 1 and 2, and the preselected item has Id 1.
            var photoModel = new NavigationModel<PhotoModel>(photos,
                photos.FirstOrDefault(r => r.Photo.Equals(photoJson.Photo)), "Photo");
            await NavigationService.NavigateToAsync<PhotoDetailsViewModel>(photoModel);
        });

        /// <summary>
        /// Read from App once, when the view model is created. The setter raises no change
        /// notification.
        /// </summary>
        private bool showMeetingButton = App.EventMeetingEnabled;
        public bool ShowMeetingButton { get => showMeetingButton; set => showMeetingButton = value; }
        #endregion
    }
}
