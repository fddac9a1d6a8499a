/*
 * Settings page view model; it sets only the page title and analytics name.
 */
namespace QuavoNo.ViewModels
{
    public class SettingsViewModel : Base.ViewModelBase
    {
        public override string PageAnalytics => "Settings View";

        public SettingsViewModel()
        {
            PageTitle = "Settings";
        }
    }
}
