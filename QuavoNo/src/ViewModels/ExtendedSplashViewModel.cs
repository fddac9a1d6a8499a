/*
 * Splash view model that reports an analytics page name; its InitializeAsync override does no work
 * and completes at once.
 */
using System.Threading.Tasks;
using QuavoNo.ViewModels.Base;

namespace QuavoNo.ViewModels
{
    public class ExtendedSplashViewModel : ViewModelBase
    {
        public override string PageAnalytics { get { return "Extended Splash View"; } }

        public override async Task InitializeAsync(object navigationData)
        {
        }
    }
}
