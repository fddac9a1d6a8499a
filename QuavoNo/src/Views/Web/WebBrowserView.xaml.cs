/*
 * Shows a web page with Android zoom and a loading spinner that the navigation handlers show and
 * hide, plus a one-shot 20-second timer that hides the spinner if it is still running.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Web {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WebBrowserView : ContentPage {
		public WebBrowserView() {
			InitializeComponent();

			(actionBar.FindByName("topLabel") as Label).FadeTo(1, 150);
			(actionBar.FindByName("bottomLabel") as Label).FadeTo(0, 250);
			(actionBar.FindByName("bottomLabel") as Label).IsVisible = false;

			// Pinch zoom stays enabled while the on-screen zoom buttons are hidden.
			webView.On<Android>().EnableZoomControls(true);
			webView.On<Android>().DisplayZoomControls(false);

			Device.StartTimer(TimeSpan.FromSeconds(20), () => {
				if(activityIndicator.IsRunning) {
					activityIndicator.IsRunning = false;
					activityIndicator.IsVisible = false;
				}
				// Returning false stops the timer after its first tick, so the check runs once.
				return false;
			});
		}

		void WebView_Navigating(object sender, WebNavigatingEventArgs e) {
			activityIndicator.IsRunning = true;
			activityIndicator.IsVisible = true;
		}

		void WebView_Navigated(object sender, WebNavigatedEventArgs e) {
			activityIndicator.IsRunning = false;
			activityIndicator.IsVisible = false;
		}
	}
}
