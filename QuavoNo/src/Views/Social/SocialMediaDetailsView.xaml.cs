/*
 * Xamarin.Forms page code-behind whose content is defined in XAML and compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Social
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SocialMediaDetailsView : ContentPage
    {

        public SocialMediaDetailsView ()
		{
            // Builds the XAML-declared content, so named elements are null until this call runs.
            InitializeComponent ();
        }
    }
}
