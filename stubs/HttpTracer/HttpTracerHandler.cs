// Stands in for HttpTracer: a DelegatingHandler that writes the request and response parts chosen
// by Verbosity (line, headers, body) to standard error, apart from the screen the host draws on standard output.
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace HttpTracer
{
    [Flags]
    public enum HttpMessageParts
    {
        None = 0,
        RequestBody = 1,
        RequestHeaders = 2,
        RequestCookies = 4,
        ResponseBody = 8,
        ResponseHeaders = 16,
        RequestAll = RequestBody | RequestHeaders | RequestCookies,
        ResponseAll = ResponseBody | ResponseHeaders,
        All = RequestAll | ResponseAll
    }

    public class HttpTracerHandler : DelegatingHandler
    {
        /// <summary>
        /// This always wraps a new HttpClientHandler, while the library also takes a caller's inner
        /// handler and a logger.
        /// </summary>
        public HttpTracerHandler() : base(new HttpClientHandler()) { }

        public HttpMessageParts Verbosity { get; set; } = HttpMessageParts.All;

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var text = new StringBuilder($"==================== HTTP REQUEST: [{request.Method}] ====================\n{request.RequestUri}\n");
            if (Verbosity.HasFlag(HttpMessageParts.RequestHeaders))
                text.Append(request.Headers).Append(request.Content?.Headers);
            if (Verbosity.HasFlag(HttpMessageParts.RequestCookies) && request.Headers.TryGetValues("Cookie", out var cookies))
                text.Append("Cookie: ").AppendLine(string.Join("; ", cookies));
            if (Verbosity.HasFlag(HttpMessageParts.RequestBody) && request.Content != null)
                text.AppendLine(await request.Content.ReadAsStringAsync().ConfigureAwait(false));
            Console.Error.WriteLine(text);

            var started = DateTime.UtcNow;
            var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

            text = new StringBuilder($"==================== HTTP RESPONSE: [{(int)response.StatusCode} {response.StatusCode}] in {(DateTime.UtcNow - started).TotalMilliseconds:0} ms ====================\n{request.RequestUri}\n");
            if (Verbosity.HasFlag(HttpMessageParts.ResponseHeaders))
                text.Append(response.Headers).Append(response.Content?.Headers);
            if (Verbosity.HasFlag(HttpMessageParts.ResponseBody) && response.Content != null)
                text.AppendLine(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            Console.Error.WriteLine(text);
            return response;
        }
    }
}
