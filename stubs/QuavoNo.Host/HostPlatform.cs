// Stands in for the phone's Xamarin.Forms platform (Forms.Init on Android): one UI thread with its
// own dispatcher loop and synchronization context, timers, named sizes, device info and the
// system resources. The host program and the tests start the app through it.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace QuavoNo.Host
{
    public class HostPlatform : IPlatformServices
    {
        private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
        private static Thread uiThread;
        private static long executed;

        /// <summary>Starts the UI thread and hands Xamarin.Forms its platform services (once).</summary>
        public static void Start()
        {
            if (uiThread != null)
                return;

            uiThread = new Thread(Loop) { IsBackground = true, Name = "UI" };
            uiThread.Start();
            Device.PlatformServices = new HostPlatform();
            Device.Info = new HostDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            Ticker.SetDefault(new HostTicker());
        }

        private static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new UiContext());
            foreach (var action in Queue.GetConsumingEnumerable())
            {
                try { action(); ShowPage(); }
                catch (Exception ex) { Console.Error.WriteLine("UI thread: " + ex); }
                Interlocked.Increment(ref executed);
            }
        }

        private static Page shown;

        /// <summary>
        /// As a phone's renderers do, tells the page now on screen that it appears and the one
        /// it replaced that it disappears (popups are told by the popup stand-in).
        /// </summary>
        private static void ShowPage()
        {
            var page = Application.Current?.MainPage;
            page = page?.Navigation.ModalStack.LastOrDefault() ?? page;
            while (page is NavigationPage navigationPage)
                page = navigationPage.CurrentPage;
            if (page == shown)
                return;

            var old = shown;
            shown = page;
            old?.SendDisappearing();
            page?.SendAppearing();
        }

        /// <summary>Runs a function on the UI thread and returns its result.</summary>
        public static T Run<T>(Func<T> func) => Device.InvokeOnMainThreadAsync(func).GetAwaiter().GetResult();

        public static void Run(Action action) => Device.InvokeOnMainThreadAsync(action).GetAwaiter().GetResult();

        /// <summary>
        /// Waits until the UI thread has had nothing to do for quietMs (network replies and
        /// timers post their continuations there), or until maxMs has passed.
        /// </summary>
        public static void WaitIdle(int quietMs = 400, int maxMs = 15000)
        {
            var start = Environment.TickCount64;
            var last = Interlocked.Read(ref executed);
            var quietSince = Environment.TickCount64;
            while (Environment.TickCount64 - start < maxMs)
            {
                Thread.Sleep(50);
                var now = Interlocked.Read(ref executed);
                if (now != last || Queue.Count > 0)
                {
                    last = now;
                    quietSince = Environment.TickCount64;
                }
                else if (Environment.TickCount64 - quietSince >= quietMs)
                    return;
            }
        }

        private class UiContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => Queue.Add(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (Thread.CurrentThread == uiThread) d(state);
                else Run(() => d(state));
            }

            public override SynchronizationContext CreateCopy() => this;
        }

        private class HostDeviceInfo : DeviceInfo
        {
            /// <summary>
            /// Screen size and scale are fixed values here; on a phone they are read from the
            /// display.
            /// </summary>
            public override Size PixelScreenSize => new Size(1080, 2160);
            public override Size ScaledScreenSize => new Size(360, 720);
            public override double ScalingFactor => 3;
        }

        private class SystemResources : ISystemResourcesProvider
        {
            /// <summary>
            /// An empty dictionary, so the Device.Styles keys such as TitleStyle and BodyStyle are
            /// not defined here; the Android platform fills them with its text styles.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        private class HostTicker : Ticker
        {
            private Timer timer;

            protected override void EnableTimer() =>
                timer = new Timer(_ => Device.BeginInvokeOnMainThread(() => SendSignals()), null, 16, 16);

            protected override void DisableTimer()
            {
                timer?.Dispose();
                timer = null;
            }
        }

        public bool IsInvokeRequired => Thread.CurrentThread != uiThread;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always Light here; on Android Xamarin.Forms follows the device's dark-mode setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => Queue.Add(action);

        public Ticker CreateTicker() => new HostTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            var bytes = MD5.HashData(Encoding.UTF8.GetBytes(input));
            return Convert.ToHexString(bytes).ToLowerInvariant();
        }

        /// <summary>Android's text sizes in scaled pixels.</summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (var client = new HttpClient())
            {
                var response = await client.GetAsync(uri, cancellationToken);
                return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync(cancellationToken) : null;
            }
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new Storage();

        /// <summary>The app's private storage (image cache): a folder of the host.</summary>
        private class Storage : IIsolatedStorageFile
        {
            private static readonly string Root = Path.Combine(Path.GetTempPath(), "QuavoNo.Host", "store");

            private static string Full(string path) => Path.Combine(Root, path);

            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
                return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
            }
        }

        public void OpenUriAction(Uri uri) => Console.WriteLine($"(opens {uri} in the browser)");

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => BeginInvokeOnMainThread(() =>
            {
                if (!callback())
                    timer.Dispose();
            }), null, interval, interval);
        }

        public void QuitApplication() => Environment.Exit(0);

        /// <summary>
        /// Every view measures as zero by zero here, since there is no native control; on a device
        /// the platform asks the view's native renderer for its size.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));
    }
}
