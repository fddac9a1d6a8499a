/*
 * Builds the sorted, searchable list of PDF documents for a page and opens a chosen one in the PDF
 * viewer. InitializeAsync takes its documents either from the navigation payload, filtered by tags
 * when tags are given, or, for a string payload, from the PDFs in the customizations the attendee
 * service returns for that attendee. The gathered list is kept in ReferenceResults as the full
 * set, and LoadData rebuilds Collection from it, so each search runs over the full set rather than
 * over earlier results. Tapping a document sends an analytics event and navigates to the viewer
 * with its URL and name.
 */
using QuavoNo.Models;
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models.Documents;
using QuavoNo.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Models.Models.Attendee;
using QuavoNo.Services.Attendee;

namespace QuavoNo.ViewModels
{
    public class PDFListViewModel : BaseListViewModelBase<DocumentModel>
    {
        #region Properties

        private readonly IEventAttendeeService eventAttendeeService;

        public override string PageAnalytics => "PDF List View";

        #endregion

        public PDFListViewModel(IEventAttendeeService eventAttendeeService)
        {
            this.eventAttendeeService = eventAttendeeService;
        }

        #region Methods

        /// <summary>
        /// Replaces Collection with the documents ordered by Name. On null it only sets
        /// ShowNoResults and leaves the previous Collection in place, while an empty list yields an
        /// empty Collection and ShowNoResults true.
        /// </summary>
        public override void LoadData(IEnumerable<DocumentModel> list)
        {
            if (list == null)
            {
                ShowNoResults = true;
                return;
            }

            list = list.OrderBy(r => r.Name).ToList();
            Collection = new ObservableCollection<DocumentModel>(list);
            ShowNoResults = !Collection.Any();
        }

        public ICommand GotoDocumentDetailsCommand =>
            new AsyncCommand<DocumentModel>(async (DocumentModel model) =>
            {
                // The analytics call's result is not awaited, so navigation starts without waiting
                // on it.
                AnalyticService.SendFlockAnalyticAsync(App.EventId, PageType.Pdf, model.Id.ToString());
                // Passes the document's Url and Name in a NavigationModel<string>, the payload
                // type that PDFViewerViewModel.InitializeAsync checks for.
                await NavigationService.NavigateToAsync<PDFViewerViewModel>(new NavigationModel<string>(model.Url, model.Name));
            });

        public override async Task InitializeAsync(object navigationData)
        {
            try
            {
                AnalyticService.SendFlockAnalyticAsync(App.EventId, Models.Enums.PageType.Pdf);
                var pdfs = new List<DocumentModel>();

                switch (navigationData)
                {
                    // Document payload: each item is wrapped as a DocumentModel. When tags are
                    // given, only items carrying a tag whose name equals one of them, ignoring
                    // case in the current culture, are kept.
                    case NavigationModel<Document> data:
                        PageTitle = data.Title;

                        SetGridName(PageTitle);
                        if (data.Tags != null && data.Tags.Any())
                        {
                            foreach (var tag in data.Tags)
                            {
                                var collection = data.Items.Where(document => document.Tags.Any(r =>
                                    string.Equals(r.Name, tag, StringComparison.CurrentCultureIgnoreCase)));
                                pdfs.AddRange(collection.Select(document => new DocumentModel(document)));
                            }
                            // The tag loop adds a document once per matching tag, so keeping the
                            // first entry per Id removes repeats. Example: a document tagged both
                            // A and B, with tags A and B requested, is added twice and kept once.
                            pdfs = pdfs.DistinctBy(r => r.Id).ToList();
                        }
                        else
                        {
                            pdfs.AddRange(data.Items.Select(document => new DocumentModel(document)));

                        }

                        break;
                    // String payload: the item is passed to GetEventAttendee, and the PDFs from
                    // that attendee's customization response are listed. IsBusy covers only these
                    // remote calls.
                    case NavigationModel<string> stringData:
                        PageTitle = stringData.Title;
                        SetGridName(PageTitle);
                        IsBusy = true;
                        try
                        {
                            var attendee = await eventAttendeeService.GetEventAttendee(stringData.Item);

                            if (attendee != null)
                            {
                                EventAttendeeCustomizationResponse response = await eventAttendeeService.GetEventAttendeeCustomizationsAsync(attendee.EventAttendeeId);

                                if (response != null && response.Succeeded)
                                {
                                    pdfs.AddRange(response.Data.Pdfs.Select(document => new DocumentModel(document)));
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // A failure here is reported without the error popup used by the outer
                            // catch, and the page then loads whatever pdfs already holds.
                            Microsoft.AppCenter.Crashes.Crashes.TrackError(e, new Dictionary<string, string>
                                {
                                    { "report", "failed to load custom attendee pdfs" }
                                });
                        }
                        finally
                        {
                            IsBusy = false;
                        }

                        break;
                }

                // ReferenceResults keeps the unfiltered set that every search starts from.
                ReferenceResults = pdfs;
                LoadData(pdfs);
                // Each search text is matched against Name only, and the matches go through
                // LoadData, so sorting and the no-results flag follow the same rules as the first
                // load.
                SearchCommand = new Xamarin.Forms.Command<string>((s) =>
                {
                    var items = Search(s, ReferenceResults, new[] { nameof(DocumentModel.Name) });
                    LoadData(items);
                });
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                await OpenGenericPopupModal(ex, string.Empty, ModalType.Error, string.Empty, false);
            }
        }
        #endregion
    }
}
