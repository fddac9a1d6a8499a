/*
 * Kinds of RSVP answer, pinned from 0 to 4; RSVPField.Enumtype holds one.
 */
namespace QuavoNo.Models.Enums
{
    public enum AnswerType
    {
        Checkboxgroup = 0,
        Yesno = 1,
        Select = 2,
        Text = 3,
        Date = 4
    }
}
