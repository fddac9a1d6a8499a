/*
 * Backs a Xamarin.Forms page whose XAML is compiled at build time and loaded on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.SignUp;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SignupViewStepTwo : ContentPage
{
    
    public SignupViewStepTwo()
    {
        InitializeComponent();
    }
}
