/*
 * Fills an event info page from navigation data: it sends a page analytic, copies the title and
 * string item when present, then hands off to the base initializer.
 */
using QuavoNo.ViewModels.Base;
using QuavoNo.ViewModels.Events;
using System.Threading.Tasks;
using QuavoNo.Models;
using QuavoNo.Models.Enums;
using AsyncAwaitBestPractices;

namespace QuavoNo.ViewModels
{
    public class EventInfoViewModel : BaseDetailsViewModelBase<string>
    {
        public override string PageAnalytics => "Event Info View";

    public override Task InitializeAsync(object navigationData)
    {

      AnalyticService.SendFlockAnalyticAsync(App.EventId, PageType.EventInfo, "");

      // Other navigation data leaves PageTitle and Detail unchanged but still reaches the base
      // initializer.
      if (navigationData is NavigationModel<string> nav)
      {
        PageTitle = nav.Title;
        Detail = nav.Item;
      }

      return base.InitializeAsync(navigationData);
    }
  }
}
