/*
 * Loads one meeting by id, then finds which of its members is the current user by matching each
 * member's UserId with the user's EventAttendeeId for the meeting's event. That member decides the
 * view: admins get edit and cancel, and other members get the RSVP popup. The popup binds to this
 * view model and sends the selected answer for the member's UserMeetingId. Member cards come from
 * the event's attendee list, offline first and online only when that is empty, narrowed to the
 * meeting's members. After a successful answer the meeting is loaded again, so the shown details
 * are refreshed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Enums;
using QuavoNo.Managers.Events.Attendee;
using QuavoNo.Managers.Meeting;
using QuavoNo.Models;
using QuavoNo.Models.Models.Meeting;
using QuavoNo.ViewModels.Base;
using QuavoNo.Views.PopUp;
using ReactiveUI.Fody.Helpers;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.StateSquid;

namespace QuavoNo.ViewModels.Meeting
{
    /// <summary>
    /// One meeting with its members. Members answer the invitation through the RSVP popup; the
    /// meeting's admin can edit or cancel it.
    /// </summary>
    public class MeetingsDetailsViewModel : BaseDetailsViewModelBase<MeetingModel>
    {
        private readonly IMeetingManager _meetingManager;
        private readonly IEventAttendeeManager _eventAttendeeManager;
        /// <summary>
        /// Raw meeting from the manager. The later commands read its ids and fields, so they depend
        /// on LoadMeeting having succeeded.
        /// </summary>
        private MeetingData _meeting;
        /// <summary>
        /// The current user's entry in the meeting's member list, or null when they are not a
        /// member. It is used for the RSVP and to leave the user out of the edit attendee list.
        /// </summary>
        private Member _member;

        public override string PageAnalytics => "Meeting Details View";

        [Reactive] public ObservableCollection<AttendeeModel> Members { get; set; }
        [Reactive] public ObservableCollection<ReminderModel> Rsvps { get; set; }
        [Reactive] public bool IsAdmin { get; set; }
        [Reactive] public bool ShowRsvpButton { get; set; }

        public MeetingsDetailsViewModel(IMeetingManager meetingManager, IEventAttendeeManager eventAttendeeManager)
        {
            _meetingManager = meetingManager;
            _eventAttendeeManager = eventAttendeeManager;
            Members = new ObservableCollection<AttendeeModel>();
            // Each option's value is a MeetingRequestStatus cast to int, and it is cast back when
            // sent.
            Rsvps = new ObservableCollection<ReminderModel>
            {
                new ReminderModel("Accept", (int)MeetingRequestStatus.Accepted, false),
                new ReminderModel("Tentative", (int)MeetingRequestStatus.Tentative, false),
                new ReminderModel("Decline", (int)MeetingRequestStatus.Declined, false)
            };
        }

        public ICommand GotoSpeakerDetailsCommand => new AsyncCommand<AttendeeModel>(attendee => NavigationService.NavigateToAsync<AttendeeDetailsViewModel>(attendee));

        public ICommand OpenRsvpCommand => new AsyncCommand(() => PopupNavigation.Instance.PushAsync(new MeetingRsvpPopupView { BindingContext = this }));

        public ICommand ChangeSelectedRsvpCommand => new Command<ReminderModel>(rsvp =>
        {
            // Only one of the three answers can be selected at a time.
            foreach (var r in Rsvps)
                r.IsSelected = r == rsvp;
        });

        public ICommand RsvpCommand => new AsyncCommand(async () =>
        {
            var rsvp = Rsvps.FirstOrDefault(r => r.IsSelected);
            // Nothing is sent without a choice or when the user is not a member.
            if (rsvp == null || _member == null)
                return;

            CloseCommand.Execute(null);
            try
            {
                // On a false result there is no message and no reload.
                if (await _meetingManager.Rsvp(_member.UserMeetingId, (MeetingRequestStatus)rsvp.Value))
                {
                    await OpenGenericPopupModal(null, $"Your answer \"{rsvp.Name}\" has been sent", ModalType.Success);
                    await LoadMeeting(_meeting.MeetingId);
                }
            }
            catch (Exception ex)
            {
                await OpenGenericPopupModal(ex, "", ModalType.Error);
            }
        });

        /// <summary>
        /// Builds an Edit model for step one. The reference comparison with _member, which came
        /// from this same list, leaves the current user out of AttendeeIds. Start and end come from
        /// Detail, built with App.TimeZone, not from the raw meeting.
        /// </summary>
        public ICommand EditMeetingCommand => new AsyncCommand(() => NavigationService.NavigateToAsync<CreateNewMeetingViewModel>(new CreateNewMeetingModel
        {
            Id = _meeting.MeetingId, EventId = _meeting.EventId, Title = _meeting.Title, Description = _meeting.Description, Venue = _meeting.Venue,
            StartDateTime = Detail.StartDate, EndDateTime = Detail.EndDate, MeetingType = MeetingType.Edit,
            Attendees = new List<AttendeeModel>(), AttendeeIds = (_meeting.Members ?? new List<Member>()).Where(m => m != _member).Select(m => m.UserId).ToList()
        }));

        public ICommand CancelMeetingCommand => new AsyncCommand(async () =>
        {
            if (!await OpenGenericPopupWithConfirmation("Hi!", "You are about to cancel this meeting. Are you sure you want to continue?"))
                return;

            try
            {
                if (await _meetingManager.CancelMeeting(_meeting.MeetingId))
                {
                    // On success, a new meetings list for the same event is opened, with calls on
                    // either side removing pages of the named view model types from the stack.
                    NavigationService.RemoveCurrentPageFromStackAsync<MeetingsViewModel>();
                    await NavigationService.NavigateToAsync<MeetingsViewModel>(new NavigationModel<string>(new List<string>(), new List<string>(), PageTitle, _meeting.EventId, App.TimeZone));
                    NavigationService.RemoveCurrentPageFromStackAsync<MeetingsDetailsViewModel>();
                }
            }
            catch (Exception ex)
            {
                await OpenGenericPopupModal(ex, "", ModalType.Error);
            }
        });

        /// <summary>
        /// Takes NavigationModel&lt;MeetingModel&gt; from the meetings list or PushMeetingModel from a
        /// meeting push.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            switch (navigationData)
            {
                case NavigationModel<MeetingModel> model:
                    PageTitle = model.Title;
                    // Detail is set from the list item at once, so the page has content while the
                    // full meeting loads.
                    Detail = model.Item;
                    await LoadMeeting(model.Item.Id);
                    break;
                case PushMeetingModel push:
                    PageTitle = "Meeting";
                    // A push carries only the id, so the title is generic.
                    await LoadMeeting(push.MeetingId);
                    break;
            }
        }

        private async Task LoadMeeting(string meetingId)
        {
            State = State.Loading;
            try
            {
                _meeting = await _meetingManager.GetMeeting(meetingId);
                // A missing meeting shows the error state without a popup.
                if (_meeting == null)
                {
                    State = State.Error;
                    return;
                }

                var attendee = await _eventAttendeeManager.GetEventAttendee(_meeting.EventId);
                // MeetingModel also receives the user's attendee id, which is null when no
                // attendee record is returned.
                Detail = new MeetingModel(_meeting, App.TimeZone, attendee?.EventAttendeeId);
                _member = _meeting.Members?.FirstOrDefault(m => m.UserId == attendee?.EventAttendeeId);
                IsAdmin = _member?.Admin == true;
                // RSVP is offered only to members who are not admins; admins get edit and cancel
                // instead.
                ShowRsvpButton = _member != null && !_member.Admin;

                var attendees = _eventAttendeeManager.GetEventAttendeesOffline(_meeting.EventId);
                // The online fetch runs only when there are no offline attendees, and a null reply
                // keeps the empty list.
                if (!attendees.Any())
                    attendees = await _eventAttendeeManager.GetEventAttendeesAsync(_meeting.EventId) ?? attendees;
                // Only attendees whose id appears among the meeting's members are shown.
                Members = new ObservableCollection<AttendeeModel>(attendees
                    .Where(a => _meeting.Members?.Any(m => m.UserId == a.EventAttendeeId) == true)
                    .Select(a => new AttendeeModel(a)));
                State = State.None;
            }
            catch (Exception ex)
            {
                // Any failure leaves the error state and shows the exception in a popup.
                State = State.Error;
                await OpenGenericPopupModal(ex, "", ModalType.Error);
            }
        }
    }
}
