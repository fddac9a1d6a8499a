/*
 * Collects and validates a meeting's title, day, start and end times, venue and description, then
 * writes them into a CreateNewMeetingModel and passes that model to CreateMeetingStepTwoViewModel.
 * The model starts as a new meeting for App.EventId. InitializeAsync may retarget its event,
 * preset its attendees, or replace it entirely with a meeting to edit, whose values then fill the
 * fields. Times are entered as one day plus two times of day, so a meeting always starts and ends
 * on the same date.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using AsyncAwaitBestPractices.MVVM;
using QuavoNo.Enums;
using QuavoNo.Models;
using QuavoNo.Validations;
using QuavoNo.ViewModels.Base;

namespace QuavoNo.ViewModels.Meeting
{
    /// <summary>
    /// Step one of meeting creation or editing: title, day, start and end time, venue and
    /// description. Step two picks the attendees and sends the request.
    /// </summary>
    public class CreateNewMeetingViewModel : ViewModelBase
    {
        /// <summary>
        /// Carried over to step two. Its Id and MeetingType come from elsewhere only when a whole
        /// model is passed to InitializeAsync.
        /// </summary>
        private CreateNewMeetingModel _meeting;

        public override string PageAnalytics => "Create Meeting View";

        public ValidatableObject<string> MeetingTitle { get; } = new ValidatableObject<string>();
        public ValidatableObject<DateTime> When { get; } = new ValidatableObject<DateTime>();
        public ValidatableObject<TimeSpan> Start { get; } = new ValidatableObject<TimeSpan>();
        public ValidatableObject<TimeSpan> End { get; } = new ValidatableObject<TimeSpan>();
        public ValidatableObject<string> Venue { get; } = new ValidatableObject<string>();
        /// <summary>
        /// No rules are attached to Description, so it may be left empty.
        /// </summary>
        public ValidatableObject<string> Description { get; } = new ValidatableObject<string>();
        public DateTime MinimumDate => DateTime.Today;

        public CreateNewMeetingViewModel()
        {
            _meeting = new CreateNewMeetingModel
            {
                MeetingType = MeetingType.Add, EventId = App.EventId,
                Attendees = new List<AttendeeModel>(), AttendeeIds = new List<string>()
            };
            PageTitle = "New meeting";

            MeetingTitle.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Please give the meeting a title" });
            When.Validations.Add(new IsValidDateRule<DateTime>());
            When.Validations.Add(new IsFutureDateRule<DateTime>());
            Start.Validations.Add(new IsValidTimeRule<TimeSpan>());
            End.Validations.Add(new IsValidTimeRule<TimeSpan>());
            Venue.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Please say where the meeting takes place" });

            When.Value = DateTime.Today;
            // The default start is the next full hour, capped at 23:00. Example: at 14:20 the
            // start is 15:00 and the end 15:30; at 23:10 the start is 23:00.
            Start.Value = TimeSpan.FromHours(Math.Min(DateTime.Now.Hour + 1, 23));
            End.Value = Start.Value.Add(TimeSpan.FromMinutes(30));
        }

        public ICommand GoNextCommand => new AsyncCommand(async () =>
        {
            // The single & evaluates every Validate call, so each field gets its errors; && would
            // stop at the first failure.
            if (!(MeetingTitle.Validate() & When.Validate() & Start.Validate() & End.Validate() & Venue.Validate()))
            {
                // Shows only the first error, checked in field order.
                await OpenGenericPopupModal(null, MeetingTitle.FirstError ?? When.FirstError ?? Start.FirstError ?? End.FirstError ?? Venue.FirstError, ModalType.Error);
                return;
            }

            // The end must be strictly later on the same day, so a meeting crossing midnight
            // cannot be entered.
            if (End.Value <= Start.Value)
            {
                await OpenGenericPopupModal(null, "The meeting must end after it starts", ModalType.Error);
                return;
            }

            _meeting.Title = MeetingTitle.Value;
            _meeting.Venue = Venue.Value;
            _meeting.Description = Description.Value;
            // The chosen day at midnight plus the time of day gives the full start and end
            // moments.
            _meeting.StartDateTime = When.Value.Date.Add(Start.Value);
            _meeting.EndDateTime = When.Value.Date.Add(End.Value);
            await NavigationService.NavigateToAsync<CreateMeetingStepTwoViewModel>(_meeting);
        });

        /// <summary>
        /// Takes the event id (new meeting from the meetings list), the attendees to invite (from
        /// an attendee's details) or the meeting to edit.
        /// </summary>
        public override Task InitializeAsync(object navigationData)
        {
            switch (navigationData)
            {
                // Keeps the default model and only changes its event.
                case string eventId:
                    _meeting.EventId = eventId;
                    break;
                case List<AttendeeModel> attendees:
                    _meeting.Attendees = attendees;
                    break;
                case CreateNewMeetingModel meeting:
                    // Replaces the model, keeping its Id, type and attendees, and loads its values
                    // into the fields. The title changes only for Edit.
                    _meeting = meeting;
                    PageTitle = meeting.MeetingType == MeetingType.Edit ? "Edit meeting" : PageTitle;
                    MeetingTitle.Value = meeting.Title;
                    Venue.Value = meeting.Venue;
                    Description.Value = meeting.Description;
                    When.Value = meeting.StartDateTime.Date;
                    Start.Value = meeting.StartDateTime.TimeOfDay;
                    End.Value = meeting.EndDateTime.TimeOfDay;
                    break;
            }

            return Task.CompletedTask;
        }
    }
}
