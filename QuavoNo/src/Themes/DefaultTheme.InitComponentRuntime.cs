/*
 * Fills this DefaultTheme resource dictionary at runtime by loading and parsing the XAML tied to
 * the DefaultTheme type.
 */
namespace QuavoNo.Themes {
    using System.CodeDom.Compiler;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    public partial class DefaultTheme : global::Xamarin.Forms.ResourceDictionary {
        
        private void __InitComponentRuntime() {
            // Passing typeof(DefaultTheme) instead of GetType() means a subclass still loads this
            // type's XAML.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(DefaultTheme));
        }
    }
}
