/*
 * HTTP plumbing and result types for the messaging clients. Every call goes through SendAsync,
 * which joins the route to BaseUrl, sends an optional JSON body, and turns any non-2xx status into
 * an ApiException carrying the reply text. The generic overload then reads and deserializes the
 * body, while SendForFileAsync buffers the body into a FileResponse. Query builds the query
 * strings that the routes append.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace PRILEZO.Api.Client
{
    /// <summary>
    /// The raw reply of an endpoint that returns no typed body.
    /// </summary>
    public partial class FileResponse : IDisposable
    {
        public FileResponse(int statusCode, IReadOnlyDictionary<string, IEnumerable<string>> headers, Stream stream)
        {
            StatusCode = statusCode;
            Headers = headers;
            Stream = stream;
        }

        public int StatusCode { get; }
        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; }
        public Stream Stream { get; }
        /// <summary>
        /// 206 is the HTTP Partial Content status, the reply to a range request.
        /// </summary>
        public bool IsPartial => StatusCode == 206;

        /// <summary>
        /// Disposes only the stream, because SendForFileAsync has already released the HTTP
        /// response.
        /// </summary>
        public void Dispose() => Stream?.Dispose();
    }

    public partial class ApiException : Exception
    {
        /// <summary>
        /// Status and body are folded into the message, so a logged exception shows both without
        /// reading the properties.
        /// </summary>
        public ApiException(string message, int statusCode, string response) : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + response)
        {
            StatusCode = statusCode;
            Response = response;
        }

        public int StatusCode { get; }
        public string Response { get; }
    }

    /// <summary>
    /// Shared request plumbing of the messaging clients: every route is relative to BaseUrl and
    /// bodies travel as JSON; a status outside 2xx raises ApiException.
    /// </summary>
    public abstract class ClientBase
    {
        private readonly HttpClient _httpClient;

        protected ClientBase(string baseUrl, HttpClient httpClient)
        {
            BaseUrl = baseUrl;
            _httpClient = httpClient;
        }

        public string BaseUrl { get; set; }

        /// <summary>
        /// Pairs with null values are dropped, so Query(("groupId", 5), ("userId", null)) gives
        /// "?groupId=5", and all-null arguments give "?" alone. Dates go out as UTC in the sortable
        /// yyyy-MM-ddTHH:mm:ss form. Other values go through the invariant culture, so 1.5 stays
        /// 1.5 and an enum becomes its member name. Every value is percent-escaped.
        /// </summary>
        protected static string Query(params (string name, object value)[] args) =>
            "?" + string.Join("&", args.Where(a => a.value != null).Select(a => a.name + "=" + Uri.EscapeDataString(
                a.value is DateTimeOffset d ? d.UtcDateTime.ToString("s", System.Globalization.CultureInfo.InvariantCulture) : Convert.ToString(a.value, System.Globalization.CultureInfo.InvariantCulture))));

        protected async Task<HttpResponseMessage> SendAsync(HttpMethod method, string route, object body, CancellationToken cancellationToken)
        {
            // TrimEnd keeps a trailing slash on BaseUrl from doubling: "host/" or "host" with
            // route "api/Group" both give "host/api/Group".
            using (var request = new HttpRequestMessage(method, BaseUrl.TrimEnd('/') + "/" + route))
            {
                if (body != null)
                    request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                request.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                // ResponseHeadersRead returns as soon as the headers arrive, so the body is still
                // unread and the returned response owns it; callers must read it before disposing.
                var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    // The body is read before disposing, so the exception can carry the server's
                    // error text.
                    var text = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    response.Dispose();
                    throw new ApiException("The HTTP status code of the response was not expected (" + (int)response.StatusCode + ").", (int)response.StatusCode, text);
                }
                // Disposing the request at the end of the using block does not affect the
                // response, which passes to the caller to dispose.
                return response;
            }
        }

        protected async Task<T> SendAsync<T>(HttpMethod method, string route, object body, CancellationToken cancellationToken)
        {
            using (var response = await SendAsync(method, route, body, cancellationToken).ConfigureAwait(false))
            {
                var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                try
                {
                    return JsonConvert.DeserializeObject<T>(text);
                }
                catch (JsonException exception)
                {
                    // A body that is not valid JSON for T also becomes an ApiException, with the
                    // success status and the parser message appended to the text.
                    throw new ApiException("Could not deserialize the response body.", (int)response.StatusCode, text + "\n" + exception.Message);
                }
            }
        }

        protected async Task<FileResponse> SendForFileAsync(HttpMethod method, string route, object body, CancellationToken cancellationToken)
        {
            var response = await SendAsync(method, route, body, cancellationToken).ConfigureAwait(false);
            var headers = response.Headers.Concat(response.Content.Headers).ToDictionary(h => h.Key, h => h.Value);
            // The whole body is buffered in memory, so the response can be disposed at once and
            // FileResponse owns only a MemoryStream.
            var stream = new MemoryStream(await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false));
            response.Dispose();
            // StatusCode is still readable after Dispose, which frees only the content and
            // connection.
            return new FileResponse((int)response.StatusCode, headers, stream);
        }
    }
}
