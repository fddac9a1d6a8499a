using System.Threading.Tasks;
using QuavoNo.Models;
using Xamarin.Forms;

namespace QuavoNo.Interfaces
{
    /// <summary>
    /// Platform service that puts a session in the device calendar, with an optional alert
    /// minutesBefore its start and an optional calendar colour.
    /// </summary>
    public interface ICalendarService
    {
        Task AddSessionToCalenderAsync(ScheduleModel session, int? minutesBefore = null, Color? color = null);
    }
}
