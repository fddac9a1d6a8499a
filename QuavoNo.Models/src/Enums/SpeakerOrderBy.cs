/*
 * Speaker sort key, pinned from 0 to 2; Event.SpeakerDefaultOrderBy holds the default.
 */
namespace QuavoNo.Models.Enums
{
    public enum SpeakerOrderBy
    {
        Firstname = 0,
        Lastname = 1,
        Company = 2
    }
}
