/*
 * Code-behind for a content view compiled from XAML, whose constructor only loads that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Controls.XamlControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FloatingMenuItemControl : ContentView
    {
        public FloatingMenuItemControl()
        {
            // Builds the view's elements from the markup, so it must run before they are used.
            InitializeComponent();
        }
    }
}
