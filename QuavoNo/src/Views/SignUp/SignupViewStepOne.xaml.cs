/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using QuavoNo.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.SignUp {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class SignupViewStepOne : ContentPage {
        public SignupViewStepOne ()
        {
            // Builds the XAML-declared controls; they don't exist before this call.
            InitializeComponent ();
        }
    }
}
