using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using QuavoNo.Models;
using QuavoNo.Themes;
using PhoneNumbers;
using Shiny;
using Shiny.Push;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QuavoNo.Helpers
{
    /// <summary>
    /// App-wide helpers and the extension methods the services and screens share.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// The one server setting every base URL derives from, read once from QUAVONO_SERVER_URL;
        /// the host or a test may set it before the first call.
        /// </summary>
        public static string ServerUrl { get; set; } = Environment.GetEnvironmentVariable("QUAVONO_SERVER_URL");

        private static string Server => ServerUrl?.TrimEnd('/');

        // Services append relative paths straight after these, so each ends with a separator.
        public static string ApiBaseUrl => $"{Server}/api/";
        public static string AuthBaseUrl => $"{Server}/auth/";
        public static string MeetingApiBaseUrl => $"{Server}/meeting/";

        // ChatService adds "/messageHub" itself, so this one has no trailing separator.
        public static string MessagingBaseUrl => $"{Server}/messaging";

        public static string SubscriptionKey { get; set; } = "YOUR_SUBSCRIPTION_KEY";

        public static bool IsLoggedIn => !string.IsNullOrEmpty(AppSettings.Token);

        public static async Task<PermissionStatus> CheckAndRequestPermissionAsync<T>(T permission) where T : Permissions.BasePermission
        {
            var status = await permission.CheckStatusAsync();
            if (status != PermissionStatus.Granted)
                status = await permission.RequestAsync();
            return status;
        }

        /// <summary>
        /// Registers the device for push on first use, then adds the tag, so pushes sent to that
        /// attendee or event reach this device.
        /// </summary>
        public static Task SetPushNotificationTagAsync(string tag) => new[] { tag }.SetPushNotificationTagsAsync();

        public static async Task SetPushNotificationTagsAsync(this string[] tags)
        {
            var push = ShinyHost.Resolve<IPushManager>();
            if (string.IsNullOrEmpty(push.CurrentRegistrationToken))
                await push.RequestAccess();
            if (push is IPushTagSupport tagSupport)
                foreach (var tag in tags.Where(t => !string.IsNullOrEmpty(t)))
                    await tagSupport.AddTag(tag);
        }

        public static async Task RemovePushNotificationTagAsync(string tag)
        {
            if (ShinyHost.Resolve<IPushManager>() is IPushTagSupport tagSupport)
                await tagSupport.RemoveTag(tag);
        }

        public static bool ValidateEmail(string email) =>
            !string.IsNullOrWhiteSpace(email) && Regex.IsMatch(email.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        /// <summary>
        /// Every region the phone number library knows, with its English name and dialling code,
        /// sorted by name.
        /// </summary>
        public static List<CountryCode> CountryCodes()
        {
            var phoneNumbers = PhoneNumberUtil.GetInstance();
            var codes = new List<CountryCode>();
            foreach (var region in phoneNumbers.GetSupportedRegions())
            {
                try
                {
                    codes.Add(new CountryCode(new RegionInfo(region).EnglishName, "+" + phoneNumbers.GetCountryCodeForRegion(region), region));
                }
                catch (ArgumentException)
                {
                    // A region the platform's culture data does not name is left out.
                }
            }
            return codes.OrderBy(c => c.CountryName).ToList();
        }

        /// <summary>
        /// Swaps the merged theme dictionary ("light" or "dark") and stores the choice.
        /// </summary>
        public static void ChangeTheme(string theme)
        {
            var dictionaries = Application.Current.Resources.MergedDictionaries;
            foreach (var old in dictionaries.Where(d => d is DefaultTheme || d is DarkTheme).ToList())
                dictionaries.Remove(old);
            dictionaries.Add(theme == "dark" ? new DarkTheme() : (ResourceDictionary)new DefaultTheme());
            AppSettings.Theme = theme;
        }

        /// <summary>
        /// True when the sequence is not null and holds at least one item.
        /// </summary>
        public static bool AnyOrNull<T>(this IEnumerable<T> source) => source != null && source.Any();

        public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            var seen = new HashSet<TKey>();
            return source.Where(item => seen.Add(keySelector(item)));
        }

        public static byte[] ToByteArray(this Stream stream)
        {
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// First letter of the first and last words, upper case: "jane van dyk" gives "JD".
        /// </summary>
        public static string ExtractInitialsFromName(this string name)
        {
            var words = (name ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return string.Empty;
            var initials = words.Length == 1 ? words[0].Substring(0, 1) : $"{words[0][0]}{words[words.Length - 1][0]}";
            return initials.ToUpperInvariant();
        }

        /// <summary>
        /// Runs the task without awaiting it; a failure goes to onException instead of being lost.
        /// </summary>
        public static async void FireAndForget(this Task task, Action<Exception> onException = null)
        {
            try
            {
                await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                onException?.Invoke(ex);
            }
        }
    }
}
