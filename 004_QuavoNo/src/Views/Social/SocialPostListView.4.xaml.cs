using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Social
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SocialPostListView : ContentPage
    {
    }
}
