/*
 * Maps the Uri string onto the WebView's Source: each change builds a new UrlWebViewSource for
 * that address, and null or an empty string clears Source.
 */
using Xamarin.Forms;

namespace QuavoNo.Controls.CSControls
{
    /// <summary>
    /// WebView showing the PDF document at Uri.
    /// </summary>
    public class PdfWebView : WebView
    {
        public static readonly BindableProperty UriProperty =
            BindableProperty.Create(nameof(Uri), typeof(string), typeof(PdfWebView), null,
                propertyChanged: (b, o, n) => ((PdfWebView)b).Source = string.IsNullOrEmpty((string)n) ? null : new UrlWebViewSource { Url = (string)n });

        public string Uri
        {
            get => (string)GetValue(UriProperty);
            set => SetValue(UriProperty, value);
        }
    }
}
