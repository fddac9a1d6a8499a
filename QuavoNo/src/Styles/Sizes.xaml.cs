namespace QuavoNo.Styles {
    using System;
    using System.Reflection;
    using System.CodeDom.Compiler;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [XamlFilePathAttribute("Styles\\Sizes.xaml")]
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public class Sizes : global::Xamarin.Forms.ContentView {
        
        public Sizes() {
            this.InitializeComponent();
        }
        
        [GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            if (global::Xamarin.Forms.Internals.ResourceLoader.IsEnabled) {
                if (global::Xamarin.Forms.Internals.ResourceLoader.CanProvideContentFor(new Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery {
                    AssemblyName = IntrospectionExtensions.GetTypeInfo(typeof(Sizes)).Assembly.GetName(), 
                    ResourcePath = "Styles/Sizes.xaml", 
                    Instance = this
                })) {
                    this.__InitComponentRuntime();
                    return;
                }
            }
            if ((global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null) && (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(this.GetType()) != null)) {
                this.__InitComponentRuntime();
                return;
            }
            global::Xamarin.Forms.Label @__fn00 = new global::Xamarin.Forms.Label();
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__fn00, new global::System.Uri("Styles\\Sizes.xaml;assembly=QuavoNo", global::System.UriKind.Relative), 10, 12)
            ;
            global::Xamarin.Forms.StackLayout @__fn02 = new global::Xamarin.Forms.StackLayout();
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__fn02, new global::System.Uri("Styles\\Sizes.xaml;assembly=QuavoNo", global::System.UriKind.Relative), 9, 8)
            ;
            global::QuavoNo.Styles.Sizes @__fn01 = this;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__fn01, new global::System.Uri("Styles\\Sizes.xaml;assembly=QuavoNo", global::System.UriKind.Relative), 2, 2)
            ;
            global::Xamarin.Forms.Internals.INameScope __InternalsINameScopeReference = global::Xamarin.Forms.Internals.NameScope.GetNameScope(@__fn01);
            if (__InternalsINameScopeReference == null) {
                __InternalsINameScopeReference = new global::Xamarin.Forms.Internals.NameScope();
            }
            global::Xamarin.Forms.Internals.NameScope @__fn03 = ((global::Xamarin.Forms.Internals.NameScope)(__InternalsINameScopeReference));
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(@__fn01, @__fn03);
            @__fn00.SetValue(global::Xamarin.Forms.Label.TextProperty, "Hello Xamarin.Forms!");
            @__fn02.Children.Add(@__fn00);
            @__fn01.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, @__fn02);
        }
        
        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(Sizes));
        }
    }
}
