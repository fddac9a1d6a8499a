/*
 * Content page whose XAML markup is compiled at build time and loaded on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using QuavoNo.Controls.CSControls;
using QuavoNo.Behaviors;

namespace QuavoNo.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TestPage : ContentPage
	{ 
		public TestPage()
		{
			// Builds the controls declared in the page's XAML.
			InitializeComponent();
		}
	}
}
