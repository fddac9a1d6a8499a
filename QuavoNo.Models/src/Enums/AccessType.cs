/*
 * Access level for an event, pinned to 0, 1 and 2; Event.AccessType holds it.
 */
namespace QuavoNo.Models.Enums
{
    public enum AccessType
    {
        Public = 0,
        Password = 1,
        Private = 2
    }
}
