/*
 * Wraps one shared HttpClient, with a tracing handler and a 180-second timeout, for the app's REST
 * calls. GET, POST, PUT and DELETE each check for internet access and reset the client's default
 * headers to any custom ones plus a bearer token. They then add an escaped query string, send, and
 * wrap the outcome in an HttpResponse holding the body on success or the response text as the
 * error. A TaskCanceledException whose token was not cancelled becomes a TimeoutException; other
 * failures are reported to App Center and returned as a failed response. GetImageAsync skips the
 * checks and header reset and rethrows its errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using QuavoNo.Exceptions;
using QuavoNo.Services.Auth;
using QuavoNo.Services.Json;
using HttpTracer;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace QuavoNo.Services.Http
{
    public class HttpService : IHttpService
    {
        private readonly IJsonService _jsonService; 
        private readonly IAuthService _authService;
        /// <summary>
        /// Every call shares this client and sets headers on its defaults, so each method resets
        /// them through PrepareHeaders before adding its own Accept value.
        /// </summary>
        private readonly HttpClient _httpclient;

        public HttpService(IJsonService jsonService, IAuthService authService)
        {
            // Traces each request's method and URL and each response's status through the handler
            // the client is built on; headers and bodies, which carry the token, are left out.
            Tracer = new HttpTracerHandler
            {
                Verbosity = HttpMessageParts.None
            };
            _jsonService = jsonService;
            _authService = authService;
            // Exceeding this timeout surfaces as a TaskCanceledException, which each method's
            // catch handles.
            _httpclient = new HttpClient(Tracer) { Timeout = TimeSpan.FromSeconds(180) }; 
        }

        public HttpTracerHandler Tracer { get; }

        public async Task<HttpResponse> GetAsync(string url,
                                                 Dictionary<string, string> parameters = null,
                                                 Dictionary<string, string> customHeaders = null)
        {
            try
            {
                Console.WriteLine("URL " + url);
                CheckInternetConnection();
                // Must run before the Accept header is added below, since it clears every default
                // header.
                PrepareHeaders(customHeaders);

                _httpclient.DefaultRequestHeaders.Accept.Add(
                    new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(
                        "application/json"));
                var parameter = string.Empty;

                parameter = PrepareParameters(parameters);
                // Example: url "/leads" with {page: "2"} becomes "/leads?page=2&", and
                // StripUrlLink trims it to "/leads?page=2". With no parameters the URL is left as
                // given.
                var requestUrl = !string.IsNullOrEmpty(parameter)
                    ? url + "?" + parameter
                    : url;

                requestUrl = StripUrlLink(requestUrl);
                // ConfigureAwait(false) lets the rest of the method continue off the caller's
                // context.
                var response = await _httpclient.GetAsync(requestUrl).ConfigureAwait(false);

                // A non-success status does not throw: the response body becomes the error text
                // and the first argument is left empty.
                if (response.IsSuccessStatusCode)
                {
                    return new HttpResponse(await response.Content.ReadAsStringAsync(), true, string.Empty);
                }

                var errorMessage = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return new HttpResponse(string.Empty, false, errorMessage);
            }
            catch (TaskCanceledException taskex)
            {
                Crashes.TrackError(taskex);
                // Only a TaskCanceledException whose token is not cancelled is turned into a
                // TimeoutException naming the URL; one with a cancelled token comes back as a
                // failed response.
                if (!taskex.CancellationToken.IsCancellationRequested)
                {
                    throw new TimeoutException($"The connection timed out; please check your internet connection and try again : {url}", taskex);
                }
                return new HttpResponse(string.Empty, false, taskex.Message);
            }
            catch (JsonException deserilaizerEx)
            {
                Crashes.TrackError(deserilaizerEx);
                // A JsonException raised during the call is reported and returned the same way as
                // other failures.
                return new HttpResponse(string.Empty, false, deserilaizerEx.Message);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                return new HttpResponse(string.Empty, false, ex.Message);
            }
        }

        public async Task<byte[]> GetImageAsync(string url)
        {
            try
            {

                // This request goes out with whatever default headers the previous call left. The
                // clear and User-Agent below only affect later requests that do not reset headers
                // first, such as another GetImageAsync.
                var result = await _httpclient.GetAsync(url);
                _httpclient.DefaultRequestHeaders.Clear();
                _httpclient.DefaultRequestHeaders.Add("User-Agent",
                                    "Mozilla/5.0 (Windows NT 10.0; WOW64; rv:55.0) Gecko/20100101 Firefox/55.0");

                if (result.IsSuccessStatusCode)
                {
                    return await result.Content.ReadAsByteArrayAsync();
                }
                // A non-success status yields null rather than an exception, so callers must
                // handle a null array.
                return null;
            }
            catch (TaskCanceledException taskex)
            {
                // Unlike the other methods, failures here are rethrown, with timeouts turned into
                // TimeoutException as above.
                if (!taskex.CancellationToken.IsCancellationRequested)
                {
                    throw new TimeoutException("The connection timed out; please check your internet connection and try again.", taskex);
                }
                else
                {
                    throw;
                }
            }
            catch (JsonException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The body is either the form data or the serialized content, not both; parameters go into
        /// the query string either way.
        /// </summary>
        public async Task<HttpResponse> PostAsync<T>(string url,
                                            T content = default,
                                            Dictionary<string, string> formUrlEncoded = null,
                                            Dictionary<string, string> parameters = null,
                                            Dictionary<string, string> customHeaders = null)
        {
            try
            {
                Console.WriteLine("URL " + url);
                CheckInternetConnection();
                PrepareHeaders(customHeaders);

                string parameter = string.Empty;
                FormUrlEncodedContent FormUrlEncodedContent = null;
                string jsonContent = string.Empty;

                parameter = PrepareParameters(parameters);

                if (formUrlEncoded != null)
                {
                    // FormUrlEncodedContent escapes each pair itself, and its presence switches
                    // the body and the content type below.
                    FormUrlEncodedContent = new FormUrlEncodedContent(formUrlEncoded);
                }


                var requestUrl = !string.IsNullOrEmpty(parameter)
                    ? url + "?" + parameter
                    : url;

                requestUrl = StripUrlLink(requestUrl);

                // Serializes unless content is null or an empty string. For a non-string object
                // the as-cast gives null, which is not equal to an empty string, so it is
                // serialized.
                if (content != null && (content as string) != string.Empty)
                {
                    jsonContent = _jsonService.Serialize(content, Models.Converter.Settings);
                }

                // The serialized body gets the same single trailing & trim that StripUrlLink
                // applies to URLs.
                if (jsonContent.EndsWith("&"))
                {
                    jsonContent = jsonContent.Substring(0, jsonContent.Length - 1);
                }

                // When form data is given it takes precedence: this JSON body is built, but the
                // form content is sent, and the Accept header below matches the chosen type.
                HttpContent jsonbody = new StringContent(jsonContent, Encoding.UTF8, FormUrlEncodedContent == null ? "application/json" : "application/x-www-form-urlencoded");

                _httpclient.DefaultRequestHeaders.Accept.Add(
                    new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(
                        FormUrlEncodedContent == null ? "application/json" : "application/x-www-form-urlencoded"));

                // Commas left in the URL are sent as periods. Since PrepareParameters escapes
                // commas in query values, only those in the url argument are affected; for
                // example, "/points/52,5" goes out as "/points/52.5".
                var response = await _httpclient.PostAsync(requestUrl.Replace(',', '.'), FormUrlEncodedContent == null ? jsonbody : FormUrlEncodedContent).ConfigureAwait(false);

                if (response.IsSuccessStatusCode)
                {
                    return new HttpResponse(await response.Content.ReadAsStringAsync(), true, string.Empty);
                }

                var errorMessage = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return new HttpResponse(string.Empty, false, errorMessage);

            }
            catch (TaskCanceledException taskex)
            {
                Crashes.TrackError(taskex);
                if (!taskex.CancellationToken.IsCancellationRequested)
                {
                    throw new TimeoutException($"The connection timed out; please check your internet connection and try again : {url}", taskex);
                }
                // A cancelled token gives a failed response carrying the exception message instead
                // of a timeout.
                return new HttpResponse(string.Empty, false, taskex.Message);
            }
            catch (JsonException deserilaizerEx)
            {
                Crashes.TrackError(deserilaizerEx);
                return new HttpResponse(string.Empty, false, deserilaizerEx.Message);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                return new HttpResponse(string.Empty, false, ex.Message);
            }
        }

        private void CheckInternetConnection()
        {
            // Skipped when the platform is unknown. Otherwise any access short of full internet
            // throws NotConnectedException, which each calling method's catch turns into a failed
            // response.
            if (DeviceInfo.Platform != DevicePlatform.Unknown && Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                throw new NotConnectedException();
            }
        }

        private void PrepareHeaders(Dictionary<string, string> customHeaders)
        {
            // Accept and authorization values from the previous request are removed here; the
            // callers add Accept afterwards.
            _httpclient.DefaultRequestHeaders.Clear();

            if (customHeaders != null && customHeaders.Any())
            {
                foreach (var item in customHeaders)
                {
                    // Add throws on a header name it treats as invalid, such as a content header,
                    // and that error reaches the caller's catch as a failed response.
                    _httpclient.DefaultRequestHeaders.Add(item.Key, item.Value);
                }
            }

            // Whether the header is sent depends on the auth service reporting a non-empty token,
            // but the value sent is read from AppSettings.Token.
            if (DeviceInfo.Platform != DevicePlatform.Unknown && !string.IsNullOrEmpty(_authService.GetAuthToken()))
            {
                _httpclient.DefaultRequestHeaders.Add("Authorization", "Bearer " + AppSettings.Token);
            }
        }

        private string StripUrlLink(string urlLink)
        {
            // Only one trailing & is removed, which is all PrepareParameters leaves.
            if (urlLink.EndsWith("&"))
            {
                return urlLink.Substring(0, urlLink.Length - 1);
            }
            return urlLink;
        }

        /// <summary>
        /// Joins pairs as "key=value&amp;", each key and value escaped for a URL, in dictionary
        /// order; null or empty gives an empty string.
        /// </summary>
        private string PrepareParameters(Dictionary<string, string> parameters)
        {
            var response = string.Empty;

            if (parameters != null)
            {
                // Null values become empty, so {q: null} yields "q=&".
                return parameters.Aggregate(response,
                                            (current, keyvalue) =>
                                                current + Uri.EscapeDataString(keyvalue.Key) + "=" + Uri.EscapeDataString(keyvalue.Value ?? string.Empty) + "&");

            }

            return response;
        }

        public async Task<HttpResponse> DeleteAsync<T>(string url, T content = default)
        {
            try
            {
                Console.WriteLine("URL " + url);
                CheckInternetConnection();
                // DELETE takes no custom headers and no query parameters. The parameter string
                // stays empty, so the URL is only trimmed of a trailing &.
                PrepareHeaders(null);
                _httpclient.DefaultRequestHeaders.Accept.Add(
                    new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(
                        "application/json"));
                var parameter = string.Empty;

                var requestUrl = !string.IsNullOrEmpty(parameter)
                    ? url + "?" + parameter
                    : url;

                requestUrl = StripUrlLink(requestUrl);
                // The response is handled as in GetAsync: the body on success, and the response
                // text as the error otherwise.
                var response = await _httpclient.DeleteAsync(requestUrl).ConfigureAwait(false);

                if (response.IsSuccessStatusCode)
                {
                    return new HttpResponse(await response.Content.ReadAsStringAsync(), true, string.Empty);
                }

                var errorMessage = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return new HttpResponse(string.Empty, false, errorMessage);
            }
            catch (TaskCanceledException taskex)
            {
                Crashes.TrackError(taskex);
                if (!taskex.CancellationToken.IsCancellationRequested)
                {
                    throw new TimeoutException($"The connection timed out; please check your internet connection and try again : {url}", taskex);
                }
                return new HttpResponse(string.Empty, false, taskex.Message);
            }
            catch (JsonException deserilaizerEx)
            {
                Crashes.TrackError(deserilaizerEx);
                return new HttpResponse(string.Empty, false, deserilaizerEx.Message);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                return new HttpResponse(string.Empty, false, ex.Message);
            }
        }

        /// <summary>
        /// Follows PostAsync step for step; only the HTTP verb differs.
        /// </summary>
        public async Task<HttpResponse> PutAsync<T>(string url,
                                           T content = default,
                                           Dictionary<string, string> formUrlEncoded = null,
                                           Dictionary<string, string> parameters = null,
                                           Dictionary<string, string> customHeaders = null)
        {
            try
            {
                Console.WriteLine("URL " + url);
                CheckInternetConnection();
                PrepareHeaders(customHeaders);

                string parameter = string.Empty;
                FormUrlEncodedContent FormUrlEncodedContent = null;
                string jsonContent = string.Empty;

                parameter = PrepareParameters(parameters);

                if (formUrlEncoded != null)
                {
                    FormUrlEncodedContent = new FormUrlEncodedContent(formUrlEncoded);
                }


                var requestUrl = !string.IsNullOrEmpty(parameter)
                    ? url + "?" + parameter
                    : url;

                requestUrl = StripUrlLink(requestUrl);

                // The same null-or-empty-string rule as PostAsync decides whether content is
                // serialized.
                if (content != null && (content as string) != string.Empty)
                {
                    jsonContent = _jsonService.Serialize(content, Models.Converter.Settings);
                }

                if (jsonContent.EndsWith("&"))
                {
                    jsonContent = jsonContent.Substring(0, jsonContent.Length - 1);
                }

                HttpContent jsonbody = new StringContent(jsonContent, Encoding.UTF8, FormUrlEncodedContent == null ? "application/json" : "application/x-www-form-urlencoded");

                _httpclient.DefaultRequestHeaders.Accept.Add(
                    new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(
                        FormUrlEncodedContent == null ? "application/json" : "application/x-www-form-urlencoded"));

                // As in PostAsync, commas in the URL become periods, and form data is sent in
                // place of the JSON body when given.
                var response = await _httpclient.PutAsync(requestUrl.Replace(',', '.'), FormUrlEncodedContent == null ? jsonbody : FormUrlEncodedContent).ConfigureAwait(false);

                if (response.IsSuccessStatusCode)
                {
                    return new HttpResponse(await response.Content.ReadAsStringAsync(), true, string.Empty);
                }

                var errorMessage = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return new HttpResponse(string.Empty, false, errorMessage);

            }
            catch (TaskCanceledException taskex)
            {
                Crashes.TrackError(taskex);
                if (!taskex.CancellationToken.IsCancellationRequested)
                {
                    throw new TimeoutException($"The connection timed out; please check your internet connection and try again : {url}", taskex);
                }
                return new HttpResponse(string.Empty, false, taskex.Message);
            }
            catch (JsonException deserilaizerEx)
            {
                Crashes.TrackError(deserilaizerEx);
                return new HttpResponse(string.Empty, false, deserilaizerEx.Message);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                return new HttpResponse(string.Empty, false, ex.Message);
            }
        }
    }
}
