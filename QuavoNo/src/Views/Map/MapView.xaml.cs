/*
 * Builds the map page from its compiled XAML, then fades in the action bar's top label and hides
 * its bottom label.
 */
namespace QuavoNo.Views.Map
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MapView : ContentPage
    {
        public MapView()
        {
            // Must run first, because it creates actionBar, which the label lookups below depend
            // on.
            this.InitializeComponent();

            (this.actionBar.FindByName("topLabel") as Label)
                .FadeTo(1, 150);

            (this.actionBar.FindByName("bottomLabel") as Label)
                .FadeTo(0, 250);

            (this.actionBar.FindByName("bottomLabel") as Label)
                .IsVisible = false;
        }
    }
}
