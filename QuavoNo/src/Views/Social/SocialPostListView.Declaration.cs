using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Social
{
    public partial class SocialPostListView : ContentPage
    {
    }
}
