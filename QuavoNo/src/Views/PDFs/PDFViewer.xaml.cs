/*
 * Builds a page whose action bar shows only its top label and whose web view zooms on Android by
 * pinch, without zoom buttons.
 */
using QuavoNo.Controls;
using QuavoNo.Controls.CSControls;
using QuavoNo.Controls.XamlControls;
using Sharpnado.Tabs;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.PDFs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PDFViewer : ContentPage
    {
        public PDFViewer ()
        {
            // Creates actionBar and webView, used below.
            InitializeComponent ();
            /// Here we animate the top label and hide the bottom one
            actionBar.FindByName<Label>("topLabel").FadeTo(1, 150);
            // FadeTo is not awaited, so the next line hides the label before this fade can finish.
            actionBar.FindByName<Label>("bottomLabel").FadeTo(0, 250);
            (actionBar.FindByName<Label>("bottomLabel")).IsVisible = false;
            webView.On<Xamarin.Forms.PlatformConfiguration.Android>().EnableZoomControls(true);
            webView.On<Xamarin.Forms.PlatformConfiguration.Android>().DisplayZoomControls(false);
        }
    }
}
