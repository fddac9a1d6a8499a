using System.Reactive.Linq;
using QuavoNo.Forms.ViewModels.Attendee;
using QuavoNo.Models.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Attendee
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AttendeeDetailsView
	{


		public AttendeeDetailsView()
		{
			// Builds the XAML-defined controls; named elements are null until this call runs.
			InitializeComponent();
        }


    }
}
