using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Attendee
{
	public partial class AttendeeDetailsView
	{
    }
}
