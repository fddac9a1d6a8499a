using Xamarin.Essentials;
using Xamarin.Forms;

namespace QuavoNo.Helpers
{
    public static class FileConstants
    {
        /// <summary>
        /// The id the store review page opens: the App Store id on iOS, the package name elsewhere.
        /// </summary>
        public static string AppId() => Device.RuntimePlatform == Device.iOS ? "YOUR_APPLE_APP_ID" : AppInfo.PackageName;
    }
}
