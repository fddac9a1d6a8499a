/*
 * Declares a separate internal ScrollView type that adds no behavior of its own.
 */
using Xamarin.Forms;

namespace CoordinatorLayout.XamarinForms
{
    internal class BottomViewScrollView : ScrollView
    {
    }
}
