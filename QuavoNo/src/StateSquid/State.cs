/*
 * States a StateLayout can switch to; None shows the layout's own children.
 */
namespace Xamarin.Forms.StateSquid
{
    public enum State
    {
        None,
        Loading,
        Saving,
        Success,
        Error,
        Empty,
        Custom
    }
}
