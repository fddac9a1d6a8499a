// The app's start and its jobs, each through the view model NavigationService creates for its page,
// with the real Locator, on the host platform stand-in against the server stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using QuavoNo.Helpers;
using QuavoNo.Host;
using QuavoNo.Managers.Login;
using QuavoNo.Server;
using QuavoNo.Services.Navigation;
using QuavoNo.ViewModels;
using QuavoNo.ViewModels.Base;
using QuavoNo.Views.Events;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace QuavoNo.Tests
{
    /// <summary>Starts the server stand-in and the app once per test run.</summary>
    public sealed class AppFixture
    {
        private static readonly Lazy<string> Started = new Lazy<string>(() =>
        {
            Environment.SetEnvironmentVariable("QUAVONO_DATA_DIR", Path.Combine(Path.GetTempPath(), "quavono-app-" + Guid.NewGuid().ToString("N")));
            Helper.ServerUrl = ServerProgram.StartAsync().GetAwaiter().GetResult().RootUrl;
            Program.StartApp();
            return Helper.ServerUrl;
        });

        public AppFixture() => _ = Started.Value;
    }

    [Collection("LiteDB")]
    public class AppStartTests : IClassFixture<AppFixture>
    {
        public AppStartTests(AppFixture app)
        {
        }

        internal static INavigationService Nav => Locator.Instance.Resolve<INavigationService>();

        internal static Page Top => HostPlatform.Run(Program.TopPage);

        /// <summary>Starts an action on the UI thread and waits until the app is idle again.</summary>
        internal static void Ui(Func<Task> action)
        {
            HostPlatform.Run(() => { _ = action(); });
            HostPlatform.WaitIdle();
        }

        internal static T Screen<T>() => Assert.IsType<T>(Top.BindingContext);

        /// <summary>Runs a command as a tap does, and waits until the app is idle again.</summary>
        internal static void Run(ICommand command, object parameter = null) => Ui(() =>
        {
            command.Execute(parameter);
            return Task.CompletedTask;
        });

        /// <summary>Back to a fresh main page, signed in or out.</summary>
        internal static void Home(bool signedIn)
        {
            AppSettings.Token = string.Empty;
            if (signedIn)
                Assert.True(Locator.Instance.Resolve<ILoginManager>().LoginAsync("anna@example.com", "Anna#2027").GetAwaiter().GetResult());
            Ui(async () =>
            {
                await PopupNavigation.Instance.PopAllAsync();
                await Nav.NavigateToAsync<MainViewModel>();
            });
        }

        /// <summary>Opens an event's home by its id, as a push does.</summary>
        internal static EventDetailsGridViewModel OpenEvent(string eventId)
        {
            Ui(() => Nav.NavigateToAsync<EventDetailsGridViewModel>(eventId));
            return Screen<EventDetailsGridViewModel>();
        }

        /// <summary>Opens a section of event e1's home, as a tap on its tile does.</summary>
        internal static T OpenSection<T>(string name)
        {
            var grid = OpenEvent("e1");
            Ui(() => grid.AssignWork(grid.SectionTitles.First(s => s.Name == name)));
            return Screen<T>();
        }

        internal static IEnumerable<Element> Descendants(Element element) =>
            new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Descendants));

        [Fact]
        public void App_starts_on_the_main_page_with_the_servers_events()
        {
            Home(false);

            Assert.IsType<MainView>(Top);
            var main = Screen<MainViewModel>();
            Assert.Contains(main.EventsViewModel.Collection, e => e.Title == "Mobile Summit 2030");
            Assert.DoesNotContain(main.EventsViewModel.Collection, e => e.Title == "Spring Meetup");
        }

        [Fact]
        public void Signing_in_returns_to_a_new_main_page_with_a_token()
        {
            Home(false);
            Ui(() => Nav.NavigateToAsync<SignInViewModel>());
            var signIn = Screen<SignInViewModel>();

            HostPlatform.Run(() =>
            {
                signIn.Email.Value = "anna@example.com";
                signIn.Password.Value = "Anna#2027";
                signIn.Confirmation = true;
            });
            Ui(() => signIn.LoginCommand.ExecuteAsync());

            Screen<MainViewModel>();
            Assert.False(string.IsNullOrEmpty(AppSettings.Token));
        }
    }
}
