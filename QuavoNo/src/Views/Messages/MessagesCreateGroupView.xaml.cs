/*
 * Code-behind for a Xamarin.Forms page whose layout comes from build-time compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessagesCreateGroupView : ContentPage
    {
        public MessagesCreateGroupView()
        {
            // Builds the controls declared in XAML; they exist only after this call.
            InitializeComponent();
        }
    }
}
