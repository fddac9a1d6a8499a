/*
 * Code-behind for a Xamarin.Forms content page whose only logic is building its XAML-declared
 * layout on construction.
 */
using QuavoNo.Controls;
using QuavoNo.Controls.CSControls;
using QuavoNo.Controls.XamlControls;
using QuavoNo.Models;
using QuavoNo.ViewModels;
using FFImageLoading.Transformations;
using Humanizer;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.SharedTransitions;
using Shiny.Notifications;
using iOS = Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PancakeView;

namespace QuavoNo.Views.Meeting
{
	public partial class CreateMeetingStepTwoView : Xamarin.Forms.ContentPage
	{
		public CreateMeetingStepTwoView()
		{
			// Generated from the page's XAML; named elements stay unset until this runs, so any
			// code using them must follow it.
			InitializeComponent();
		}
	}
}
