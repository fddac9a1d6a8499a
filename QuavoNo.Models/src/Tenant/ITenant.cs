/*
 * Requires a readable and writable EventId; EventAttendee implements it.
 */
namespace QuavoNo.Models.Tenant
{
    public interface ITenant
    {
        string EventId { get; set; }
    }
}
