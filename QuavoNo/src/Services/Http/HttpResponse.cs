namespace QuavoNo.Services.Http
{
    /// <summary>
    /// Outcome of one HTTP call: the body on success, the server's error body otherwise.
    /// </summary>
    public class HttpResponse
    {
        public HttpResponse(string response, bool success, string errorMessage)
        {
            Response = response;
            Success = success;
            ErrorMessage = errorMessage;
        }

        public string Response { get; }
        public bool Success { get; }
        public string ErrorMessage { get; }
    }
}
