/*
 * Code-behind for a Xamarin.Forms view whose layout is defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Controls.XamlControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdvertDataTemplate : ContentView
    {
        public AdvertDataTemplate()
        {
            // Loads the XAML-declared child controls; otherwise the view stays empty.
            InitializeComponent();
        }
    }
}
