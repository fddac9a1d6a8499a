/*
 * Code-behind for a Xamarin.Forms page whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginRegisterView : ContentPage
    {
        public LoginRegisterView()
        {
            // Builds the controls declared in XAML; fields for named elements stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
