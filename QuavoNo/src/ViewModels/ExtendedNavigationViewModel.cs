/*
 * Popup view model whose only behavior is reporting its analytics page name.
 */
using QuavoNo.ViewModels.Base;

namespace QuavoNo.ViewModels
{
    public class ExtendedNavigationViewModel : BasePopupViewModelBase
    {
        public override string PageAnalytics { get { return "Extended Navigation Popup View"; } }
    }
}
