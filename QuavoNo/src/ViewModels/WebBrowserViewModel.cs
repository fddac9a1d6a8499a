/*
 * Holds a URL and title taken from a NavigationModel<string>, and opens that URL outside the app
 * in the system's preferred browser.
 */
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Models;
using QuavoNo.ViewModels.Base;
using ReactiveUI;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace QuavoNo.ViewModels
{
    public class WebBrowserViewModel : ViewModelBase
    {
        private string _url;
        /// <summary>
        /// A new AsyncCommand is built on each read, with no can-execute check.
        /// </summary>
        public IAsyncCommand ShareCommand => new AsyncCommand(async () =>
        {
            // A null or empty Url opens nothing.
            if (!string.IsNullOrEmpty(Url))
            {
                await Xamarin.Essentials.Browser.OpenAsync(Url, Xamarin.Essentials.BrowserLaunchMode.SystemPreferred);
            }
        }, null);

        public override string PageAnalytics => "Web Browser View";

        public string Url
        {
            get => _url;
            set => this.RaiseAndSetIfChanged(ref _url, value);
        }

        /// <summary>
        /// Navigation data of any other type leaves Url and PageTitle unchanged before the base
        /// initialization runs.
        /// </summary>
        public override Task InitializeAsync(object navigationData)
        {
            if (navigationData is NavigationModel<string> model)
            {
                Url = model.Item;
                PageTitle = model.Title;
            }

            return base.InitializeAsync(navigationData);
        }

        public WebBrowserViewModel()
        {

        }
    }
}
