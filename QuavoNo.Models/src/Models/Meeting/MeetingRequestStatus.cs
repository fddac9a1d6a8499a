/*
 * Meeting request states pinned from 0 to 3, with Declined at 1 coming before Accepted at 2.
 */
namespace QuavoNo.Models.Models.Meeting
{
    public enum MeetingRequestStatus
    {
        Pending = 0,
        Declined = 1,
        Accepted = 2,
        Tentative = 3
    }
}
