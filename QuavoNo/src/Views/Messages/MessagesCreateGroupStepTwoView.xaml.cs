/*
 * Code-behind for a XAML page whose markup is compiled at build time; the constructor only loads
 * it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessagesCreateGroupStepTwoView : ContentPage
    {
        public MessagesCreateGroupStepTwoView()
        {
            // Builds the XAML-declared controls, so it must run before any named element is used.
            InitializeComponent();
        }
    }
}
