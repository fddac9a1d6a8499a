/*
 * Exposes a settable selection flag for any implementing item.
 */
namespace QuavoNo.Interfaces
{
    public interface ISelected
    {
        bool IsSelected { get; set; }
    }
}
