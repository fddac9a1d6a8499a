using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Profile
{
    /// <summary>
    /// Third tab of MainView; its BindingContext is MainViewModel.ProfileViewModel.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfileView : ContentView
    {
        public ProfileView()
        {
            InitializeComponent();
        }
    }
}
