// Stands in for the app's servers: the main API (Helper.ApiBaseUrl), the auth server (AuthBaseUrl), the meetings API
// (MeetingApiBaseUrl, Ocp-Apim-Subscription-Key header), the messaging API of PRILEZO.Api.Client (MessagingBaseUrl) and its
// SignalR hub. One program on 127.0.0.1 under the prefixes /api/, /auth/, /meeting/, /messaging; data in memory from seed.json.
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;

namespace QuavoNo.Server
{
    public static class ServerProgram
    {
        public static async Task Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            var (url, app) = await StartAsync(port);
            Console.WriteLine("QuavoNo.Server listening on " + url);
            await app.WaitForShutdownAsync();
        }

        /// <summary>Builds and starts the server on 127.0.0.1 (port 0 = a free port); returns its root URL (ending in "/") and the app to stop.</summary>
        public static async Task<(string RootUrl, WebApplication App)> StartAsync(int port = 0, string seedPath = null)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
            builder.Services.AddSignalR();
            var store = new Store();
            builder.Services.AddSingleton(store);
            var app = builder.Build();
            Routes.Map(app);
            await app.StartAsync();
            var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            var root = address.TrimEnd('/') + "/";
            store.Load(seedPath ?? Path.Combine(AppContext.BaseDirectory, "seed.json"), root);
            return (root, app);
        }
    }
}
