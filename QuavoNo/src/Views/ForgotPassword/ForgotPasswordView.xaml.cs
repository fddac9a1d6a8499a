/*
 * Code-behind for a Xamarin.Forms page whose content comes entirely from its compiled XAML.
 */
using QuavoNo.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.ForgotPassword
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgotPasswordView : ContentPage
    {
        public ForgotPasswordView()
        {
            // Builds the XAML-defined controls, so named elements are null until this call runs.
            InitializeComponent();
        }
    }
}
