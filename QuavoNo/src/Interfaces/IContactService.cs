/*
 * Declares adding an attendee model as a contact, either directly or through an awaitable UI call
 * that also takes a color.
 */
using QuavoNo.Models;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace QuavoNo.Interfaces
{
    public interface IContactService
    {
        void AddContact(AttendeeModel attendeeModel);
        Task AddContactUIAsync(AttendeeModel attendeeModel, Color color);
    }
}
