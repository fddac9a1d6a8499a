/*
 * Shows one attendee and acts on it. InitializeAsync takes the attendee passed in navigation as
 * Detail and sends a page analytic with its Id. The commands then use that Detail: adding it to
 * the device contacts, tinted with the app's PrimaryColor resource; opening the message details
 * view with it; or opening the new-meeting view with it.
 */
using System.Threading.Tasks;
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Interfaces;
using QuavoNo.Models;
using QuavoNo.Models.Enums;
using QuavoNo.ViewModels.Base;
using QuavoNo.ViewModels.Meeting;
using QuavoNo.ViewModels.Messages;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QuavoNo.ViewModels
{
    public class AttendeeDetailsViewModel : BaseDetailsViewModelBase<AttendeeModel>
    {
        public IAsyncCommand AddContactCommand => new AsyncCommand(AddContact);

        public override string PageAnalytics => "Attendees Details View";

        private async Task AddContact()
        {
            await DependencyService.Get<IContactService>().AddContactUIAsync(Detail, (Color)Application.Current.Resources["PrimaryColor"]);
        }

        public IAsyncCommand GotoMessageDetailsCommand => new AsyncCommand(GotoMessageDetails);
        public IAsyncCommand GotoMeeetingDetailsCommand => new AsyncCommand(GotoMeetingDetails);

        private async Task GotoMessageDetails()
        {
            await NavigationService.NavigateToAsync<MessagesDetailsViewModel>(Detail);
        }

        private async Task GotoMeetingDetails()
        {
            // The meeting view is given a one-item list, so this attendee is the only entry in the
            // list that view receives.
            await NavigationService.NavigateToAsync<CreateNewMeetingViewModel>(new System.Collections.Generic.List<AttendeeModel>() { Detail });
        }

        public override Task InitializeAsync(object navigationData)
        {
            // Navigation data must be an AttendeeModel. Any other object leaves Detail null, and
            // Detail.Id on the next line then throws.
            Detail = navigationData as AttendeeModel;
            AnalyticService.SendFlockAnalyticAsync(App.EventId, PageType.AttendeeDetails, Detail.Id);
            return base.InitializeAsync(navigationData);
        }

    }
}
