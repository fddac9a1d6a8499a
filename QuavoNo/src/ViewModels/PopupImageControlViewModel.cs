/*
 * Popup that shows a single list item. The navigation payload becomes Detail when it is a
 * BaseListModel and null otherwise, and base initialization then runs.
 */
using System.Threading.Tasks;
using QuavoNo.Models;
using QuavoNo.ViewModels.Base;

namespace QuavoNo.ViewModels
{
    public class PopupImageControlViewModel : BaseDetailsViewModelBase<BaseListModel>
    {
        #region Properties

        public override string PageAnalytics => "Popup Image View";

        #endregion

        #region Methods

        public override Task InitializeAsync(object navigationData)
        {
            Detail = navigationData as BaseListModel;
            return base.InitializeAsync(navigationData);
        }


        #endregion
    }
}
