using Microsoft.Extensions.DependencyInjection;
using Shiny;

namespace QuavoNo
{
    public class Startup : ShinyStartup
    {

        /// <summary>
        /// Registers no services, so Shiny gets nothing added here.
        /// </summary>
        public override void ConfigureServices(IServiceCollection services, IPlatform platform)
        {

        }
    }
}
