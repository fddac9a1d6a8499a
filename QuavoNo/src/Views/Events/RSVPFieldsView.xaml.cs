/*
 * Shows a popup page whose layout comes from compiled XAML, and adds no behaviour of its own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;

namespace QuavoNo.Views.Events
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RSVPFieldsView : PopupPage
	{
		public RSVPFieldsView()
		{
			// Builds the controls declared in the paired XAML, so named elements are set only
			// after this call.
			InitializeComponent();
		}
	}
}
