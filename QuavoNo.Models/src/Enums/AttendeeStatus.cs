/*
 * Attendee statuses count up from Pending at 0 to WaitingPayment at 6, with Unknown set apart at
 * 100000.
 */
namespace QuavoNo.Models.Enums
{
    public enum AttendeeStatus
    {
        Pending = 0,
        Invited,
        Confirmed,
        CheckedIn,
        Declined,
        Waiting,
        WaitingPayment,
        Unknown = 100_000
    }
}
