/*
 * Event information page; all its content is declared in XAML compiled at build time.
 */
using LabelHtml.Forms.Plugin.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.EventInfo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EventInfoPage : ContentPage
	{
		public EventInfoPage()
		{
			// Builds the XAML layout; named elements exist only after this call.
			InitializeComponent();
		}
	}
}
