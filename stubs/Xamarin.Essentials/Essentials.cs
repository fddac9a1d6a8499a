// Stands in for the platform part of Xamarin.Essentials (the served netstandard build throws on
// every platform call): preferences kept in a file in the app data folder, app folders on disk,
// main-thread calls through Xamarin.Forms when it runs, an online network, granted permissions,
// and browser/launcher/e-mail/dialer/vibration requests that are recorded and printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        private static readonly string Root = Environment.GetEnvironmentVariable("QUAVONO_DATA_DIR") is string dir && dir.Length > 0
            ? dir : Path.Combine(Path.GetTempPath(), "QuavoNo");

        public static string AppDataDirectory => Directory.CreateDirectory(Path.Combine(Root, "data")).FullName;
    }

    public static class Preferences
    {
        private static readonly object gate = new object();
        private static Dictionary<string, string> values;

        private static string FilePath => Path.Combine(FileSystem.AppDataDirectory, "preferences.json");

        private static Dictionary<string, string> Values => values ?? (values = File.Exists(FilePath)
            ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath)) ?? new Dictionary<string, string>()
            : new Dictionary<string, string>());

        private static string Read(string key)
        {
            lock (gate)
                return Values.TryGetValue(key, out var value) ? value : null;
        }

        // A null value removes the key, as on the phone.
        private static void Write(string key, string value)
        {
            lock (gate)
            {
                if (value == null)
                    Values.Remove(key);
                else
                    Values[key] = value;
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values));
            }
        }

        public static string Get(string key, string defaultValue) => Read(key) ?? defaultValue;
        public static int Get(string key, int defaultValue) => Read(key) is string v ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static double Get(string key, double defaultValue) => Read(key) is string v ? double.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static bool Get(string key, bool defaultValue) => Read(key) is string v ? bool.Parse(v) : defaultValue;
        public static DateTime Get(string key, DateTime defaultValue) => Read(key) is string v ? DateTime.FromBinary(long.Parse(v, CultureInfo.InvariantCulture)) : defaultValue;

        public static void Set(string key, string value) => Write(key, value);
        public static void Set(string key, int value) => Write(key, value.ToString(CultureInfo.InvariantCulture));
        public static void Set(string key, double value) => Write(key, value.ToString("R", CultureInfo.InvariantCulture));
        public static void Set(string key, bool value) => Write(key, value.ToString());
        public static void Set(string key, DateTime value) => Write(key, value.ToBinary().ToString(CultureInfo.InvariantCulture));
    }

    public static class MainThread
    {
        // Xamarin.Forms has a UI thread only once a platform has been started (Forms.Init).
        private static bool FormsRunning
        {
            get
            {
                try { return Device.PlatformServices != null; }
                catch (InvalidOperationException) { return false; }
            }
        }

        /// <summary>
        /// When Xamarin.Forms is not running, this and InvokeOnMainThreadAsync run the action at
        /// once on the calling thread, where Xamarin.Essentials runs it on the platform's main
        /// thread.
        /// </summary>
        public static void BeginInvokeOnMainThread(Action action)
        {
            if (FormsRunning)
                Device.BeginInvokeOnMainThread(action);
            else
                action();
        }

        public static Task InvokeOnMainThreadAsync(Action action)
        {
            if (FormsRunning)
                return Device.InvokeOnMainThreadAsync(action);
            try
            {
                action();
                return Task.CompletedTask;
            }
            catch (Exception ex)
            {
                return Task.FromException(ex);
            }
        }
    }

    public enum NetworkAccess { Unknown, None, Local, ConstrainedInternet, Internet }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;
    }

    public enum PermissionStatus { Unknown, Denied, Disabled, Granted, Restricted }

    public class PermissionException : UnauthorizedAccessException
    {
        public PermissionException(string message) : base(message) { }
    }

    public static class Permissions
    {
        public abstract class BasePermission
        {
            public Task<PermissionStatus> CheckStatusAsync() => Task.FromResult(PermissionStatus.Granted);
            public Task<PermissionStatus> RequestAsync() => Task.FromResult(PermissionStatus.Granted);
        }

        public class StorageRead : BasePermission { }
        public class StorageWrite : BasePermission { }
        public class Photos : BasePermission { }
    }

    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        private readonly string name;

        internal DevicePlatform(string name) => this.name = name;

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");
        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");
        public static DevicePlatform Unknown { get; } = new DevicePlatform("Unknown");

        public bool Equals(DevicePlatform other) => string.Equals(name, other.name, StringComparison.OrdinalIgnoreCase);
        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);
        public override int GetHashCode() => (name ?? "").ToLowerInvariant().GetHashCode();
        public override string ToString() => name ?? "Unknown";
        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);
        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public static class DeviceInfo
    {
        // The QUAVONO_PLATFORM setting, else the platform Xamarin.Forms runs on, else Unknown.
        public static DevicePlatform Platform
        {
            get
            {
                var name = Environment.GetEnvironmentVariable("QUAVONO_PLATFORM");
                if (string.IsNullOrEmpty(name))
                {
                    try { name = Device.RuntimePlatform; }
                    catch (InvalidOperationException) { }
                }
                return string.IsNullOrEmpty(name) ? DevicePlatform.Unknown : new DevicePlatform(name);
            }
        }

        /// <summary>
        /// Version, Model and Manufacturer describe the host: its OS version, machine name and .NET
        /// OS platform name, where Xamarin.Essentials reports the phone's.
        /// </summary>
        public static Version Version => Environment.OSVersion.Version;
        public static string VersionString => Version.ToString();
        public static string Model => Environment.MachineName;
        public static string Manufacturer => Environment.OSVersion.Platform.ToString();
    }

    public static class AppInfo
    {
        /// <summary>
        /// The entry assembly's name, where Xamarin.Essentials gives the app's package or bundle
        /// identifier.
        /// </summary>
        public static string PackageName => System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name;
    }

    // What the app asked the phone to open, call, send or do, in order.
    public static class DeviceRequests
    {
        private static readonly List<string> requests = new List<string>();

        public static IReadOnlyList<string> All
        {
            get { lock (requests) return requests.ToList(); }
        }

        internal static void Record(string request)
        {
            lock (requests)
                requests.Add(request);
            Console.WriteLine("[Device] " + request);
        }
    }

    public enum BrowserLaunchMode { SystemPreferred, External }

    public static class Browser
    {
        public static Task OpenAsync(string uri) => OpenAsync(uri, BrowserLaunchMode.SystemPreferred);

        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            DeviceRequests.Record($"Browser {launchMode}: {new Uri(uri)}");
            return Task.CompletedTask;
        }
    }

    public static class Launcher
    {
        /// <summary>
        /// True for any well-formed absolute URI, where Xamarin.Essentials asks the platform
        /// whether an installed app can open it.
        /// </summary>
        public static Task<bool> CanOpenAsync(string uri) => Task.FromResult(Uri.IsWellFormedUriString(uri, UriKind.Absolute));

        public static Task<bool> TryOpenAsync(string uri) => TryOpenAsync(new Uri(uri));

        /// <summary>
        /// Always true, where Xamarin.Essentials gives false when no app can open the URI.
        /// </summary>
        public static Task<bool> TryOpenAsync(Uri uri)
        {
            DeviceRequests.Record("Launcher: " + uri);
            return Task.FromResult(true);
        }
    }

    public static class Email
    {
        public static Task ComposeAsync(string subject, string body, params string[] to)
        {
            DeviceRequests.Record($"Email to {string.Join(", ", to)}: {subject} {body}".TrimEnd());
            return Task.CompletedTask;
        }
    }

    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                throw new ArgumentNullException(nameof(number));
            DeviceRequests.Record("Dial " + number);
        }
    }

    public static class Vibration
    {
        public static void Vibrate(TimeSpan duration) => DeviceRequests.Record($"Vibrate {duration.TotalMilliseconds} ms");
    }

    public class Location
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    // No geocoder is reachable here, so no address resolves to a location.
    public static class Geocoding
    {
        public static Task<IEnumerable<Location>> GetLocationsAsync(string address)
        {
            DeviceRequests.Record("Geocode " + address);
            return Task.FromResult(Enumerable.Empty<Location>());
        }
    }

    public class WebAuthenticatorResult
    {
        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();
        public string AccessToken => Properties.TryGetValue("access_token", out var v) ? v : null;
        public string IdToken => Properties.TryGetValue("id_token", out var v) ? v : null;
    }

    // Sign-in runs in a browser on the phone; none is here, so the sign-in ends as if cancelled.
    public static class WebAuthenticator
    {
        public static Task<WebAuthenticatorResult> AuthenticateAsync(Uri url, Uri callbackUrl)
        {
            DeviceRequests.Record($"Sign in at {url} (callback {callbackUrl})");
            return Task.FromCanceled<WebAuthenticatorResult>(new System.Threading.CancellationToken(true));
        }
    }

    public static class AppleSignInAuthenticator
    {
        public class Options
        {
            public bool IncludeEmailScope { get; set; }
            public bool IncludeFullNameScope { get; set; }
        }

        /// <summary>
        /// Ends as cancelled too and ignores the options, where Xamarin.Essentials shows Apple's
        /// sign-in on the phone.
        /// </summary>
        public static Task<WebAuthenticatorResult> AuthenticateAsync(Options options = null)
        {
            DeviceRequests.Record("Sign in with Apple");
            return Task.FromCanceled<WebAuthenticatorResult>(new System.Threading.CancellationToken(true));
        }
    }
}
