/*
 * Abstract base that holds an IHttpService, set once by the constructor, for subclasses to use.
 */
using QuavoNo.Services.Http;

namespace QuavoNo.Services.Base
{
    public abstract class BaseService
    {
        protected BaseService(IHttpService httpService)
        {
            HttpService = httpService;
        }

        protected IHttpService HttpService { get; private set; }
    }
}
