/*
 * Code-behind for a XAML control; the constructor calls InitializeComponent, which creates the
 * markup's elements before the control is used.
 */
namespace QuavoNo.Controls.XamlControls {
    [global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    
    public partial class TopHeaderNoSearchBar {
        public TopHeaderNoSearchBar() {
            this.InitializeComponent();
        }
    }
}
