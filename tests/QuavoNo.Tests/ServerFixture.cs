// Test helper: starts the server stand-in (stubs/QuavoNo.Server) on a free loopback port; RootUrl ends in "/".
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using QuavoNo.Server;
using Xunit;

namespace QuavoNo.Tests
{
    public sealed class ServerFixture : IAsyncLifetime
    {
        private WebApplication _app;

        public string RootUrl { get; private set; }

        public async Task InitializeAsync() => (RootUrl, _app) = await ServerProgram.StartAsync();

        public async Task DisposeAsync() => await _app.DisposeAsync();
    }
}
