/*
 * Xamarin.Forms page whose XAML is compiled at build time; its constructor only loads that markup.
 */
namespace QuavoNo.Views.Photos {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class PhotosListView : global::Xamarin.Forms.ContentPage {
        
        public PhotosListView() {
            // Without this call, the controls declared in the XAML are never created.
            this.InitializeComponent();
        }
    }
}
