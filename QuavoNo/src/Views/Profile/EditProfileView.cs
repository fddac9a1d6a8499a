/*
 * Partial ContentPage whose constructor only runs InitializeComponent, so the page's content is
 * built by the class's generated part.
 */
using QuavoNo.Controls.CSControls;
using Xamarin.Forms;

namespace QuavoNo.Views.Profile
{
	public partial class EditProfileView : ContentPage
	{
		private ContentPage main;
		private Grid mainGrid;
		private Grid ActionBar;
		private Label topLabel;
		private ScrollView scrollView;
		private InitialsOrImageControl initialsControl;

		public EditProfileView()
		{
			InitializeComponent();
		}
	}
}
