/*
 * Code-behind for a popup page whose layout comes from compiled XAML.
 */
namespace QuavoNo.Views.PopUp
{
    using Rg.Plugins.Popup.Pages;
    using Xamarin.Forms.Xaml;
    using static Rg.Plugins.Popup.Services.PopupNavigation;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupImageControlView : PopupPage
    {
        public PopupImageControlView()
        {
            // Builds the XAML-declared controls, so it must run before any of them are used.
            InitializeComponent();
        }
    }
}
