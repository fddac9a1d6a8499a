/*
 * Xamarin.Forms page whose layout is defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessagesListView : ContentPage
    {
        public MessagesListView()
        {
            // Builds the XAML-declared controls, so call this before touching them.
            InitializeComponent();
        }
    }
}
