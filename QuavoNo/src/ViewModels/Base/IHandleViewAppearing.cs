/*
 * Lets an implementer run awaitable work when a given view appears.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace QuavoNo.ViewModels.Base
{
    public interface IHandleViewAppearing
    {
        Task OnViewAppearingAsync(VisualElement view);
    }
}
