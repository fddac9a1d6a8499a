/*
 * Code-behind for a ResourceDictionary whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Themes {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DefaultTheme : ResourceDictionary {
        public DefaultTheme() {
            // Loads the XAML-declared resources into this dictionary; without it the dictionary
            // stays empty.
            InitializeComponent();
        }
    }
}
