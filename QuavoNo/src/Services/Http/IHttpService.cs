/*
 * Declares the HTTP calls the services make. Each returns an HttpResponse, except GetImageAsync,
 * which returns raw bytes. Post and Put accept a typed body, form fields, query parameters and
 * extra headers, and every optional argument defaults to null or default.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuavoNo.Services.Http
{
    public interface IHttpService
    {
        Task<HttpResponse> GetAsync(string url, Dictionary<string, string> parameters = null, Dictionary<string, string> customHeaders = null);
        Task<byte[]> GetImageAsync(string url);
        Task<HttpResponse> PostAsync<T>(string url, T content = default, Dictionary<string, string> formUrlEncoded = null, Dictionary<string, string> parameters = null, Dictionary<string, string> customHeaders = null);
        Task<HttpResponse> PutAsync<T>(string url, T content = default, Dictionary<string, string> formUrlEncoded = null, Dictionary<string, string> parameters = null, Dictionary<string, string> customHeaders = null);
        Task<HttpResponse> DeleteAsync<T>(string url, T content = default);
    }
}
