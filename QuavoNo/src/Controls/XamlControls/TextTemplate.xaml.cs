/*
 * Code-behind for a XAML control whose markup is compiled at build time and built in the
 * constructor.
 */
namespace QuavoNo.Controls.XamlControls {
    [global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    
    public partial class TextTemplate {
        public TextTemplate() {
            this.InitializeComponent();
        }
    }
}
