using Microsoft.Extensions.DependencyInjection;
using QuavoNo.ShinyDelegates;
using Shiny;

namespace QuavoNo
{
    public class Startup : ShinyStartup
    {

        /// <summary>
        /// Local notifications go to NotificationDelegate, remote pushes (with tag support) to
        /// PushDelegate.
        /// </summary>
        public override void ConfigureServices(IServiceCollection services, IPlatform platform)
        {
            services.UseNotifications<NotificationDelegate>();
            services.UsePush<PushDelegate>();
        }
    }
}
