/*
 * Loads the current event's full details and shows its section titles sorted by Order. When a
 * title is picked, it closes this view and hands the event and the chosen title to
 * EventDetailsGridViewModel. The event model loaded in InitializeAsync is kept in CustomEventModel
 * and is given to the details view model when a title is picked.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using QuavoNo.Managers.Events;
using QuavoNo.Models.Enums;
using QuavoNo.Models.Models.Customizations;
using QuavoNo.Repository.Custom;
using QuavoNo.ViewModels.Base;
using ReactiveUI;
using Xamarin.Forms;

namespace QuavoNo.ViewModels
{
    public class FloatingGridViewModel : ViewModelBase
    {
        private ObservableCollection<SectionTitle> _sectionTitles;
        private readonly IEventManager _eventManager;

        public override string PageAnalytics { get { return "Floating Grid View"; } }

        /// <summary>
        /// Starts as an empty model until InitializeAsync replaces it with the loaded event, which
        /// may be null.
        /// </summary>
        private CustomEventModel CustomEventModel { get; set; }
        public ObservableCollection<SectionTitle> SectionTitles
        {
            get { return _sectionTitles; }
            set { this.RaiseAndSetIfChanged(ref _sectionTitles, value); }
        }

        public FloatingGridViewModel(IEventManager eventManager)
        {
            SectionTitles = new ObservableCollection<SectionTitle>();
            _eventManager = eventManager;
            CustomEventModel = new CustomEventModel();
        }

        public ICommand GotoSelectedItemCommand
        {
            get
            {
                return new Command<SectionTitle>(async (selectedSectionTitle) =>
                {
                    // Closes this view before the details view model starts its work; each read of
                    // the property builds a new Command.
                    CloseCommand.Execute(null);
                    var viewModel = Locator.Instance.Resolve<EventDetailsGridViewModel>();
                    viewModel.CustomEventModel = CustomEventModel;
                    await viewModel.AssignWork(selectedSectionTitle);
                });
            }
        }

        public override async Task InitializeAsync(object navigationData)
        {
            AnalyticService.SendFlockAnalyticAsync(App.EventId, PageType.FloatingGrid);
            CustomEventModel = await _eventManager.GetFullEventDetails(App.EventId, false);
            if (CustomEventModel != null)
            {
                // Sorted ascending by Order, so titles with orders 3, 1, 2 show as 1, 2, 3; when
                // no event is loaded, the empty list from the constructor stays.
                SectionTitles =
                    new ObservableCollection<SectionTitle>(
                        CustomEventModel.Customization.SectionTitles.OrderBy(r => r.Order));
            }
        }
    }
}
