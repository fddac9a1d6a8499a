namespace QuavoNo.Styles {
    using System;
    using System.Reflection;
    using System.CodeDom.Compiler;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [XamlFilePathAttribute("Styles\\Colors.xaml")]
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public class Colors : global::Xamarin.Forms.ResourceDictionary {
        
        public Colors() {
            this.InitializeComponent();
        }
        
        [GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            if (global::Xamarin.Forms.Internals.ResourceLoader.IsEnabled) {
                if (global::Xamarin.Forms.Internals.ResourceLoader.CanProvideContentFor(new Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery {
                    AssemblyName = IntrospectionExtensions.GetTypeInfo(typeof(Colors)).Assembly.GetName(), 
                    ResourcePath = "Styles/Colors.xaml", 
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
            global::Xamarin.Forms.Color @__fn03 = Color.FromRgba(1D, 1D, 1D, 1D);
            global::Xamarin.Forms.Color @__fn04 = Color.FromRgba(232, 232, 232, 255);
            global::Xamarin.Forms.Color @__fn05 = Color.FromRgba(64, 105, 177, 255);
            global::Xamarin.Forms.Color @__fn06 = Color.FromRgba(0, 218, 148, 255);
            global::Xamarin.Forms.Color @__fn07 = Color.FromRgba(255D, 255D, 255D, 1D);
            global::Xamarin.Forms.Color @__fn08 = default(global::Xamarin.Forms.Color);
            global::Xamarin.Forms.Color @__fn09 = default(global::Xamarin.Forms.Color);
            global::Xamarin.Forms.Color @__fn10 = Color.FromRgba(255D, 255D, 255D, 1D);
            global::Xamarin.Forms.OnPlatform<global::Xamarin.Forms.Color> @__fn11 = new global::Xamarin.Forms.OnPlatform<global::Xamarin.Forms.Color>();
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__fn11, new global::System.Uri("Styles\\Colors.xaml;assembly=QuavoNo", global::System.UriKind.Relative), 16, 6)
            ;
            global::Xamarin.Forms.Color @__fn12 = Color.FromRgba(64, 105, 177, 255);
            global::Xamarin.Forms.Color @__fn13 = Color.FromRgba(20, 129, 191, 255);
            global::Xamarin.Forms.Color @__fn14 = Color.FromRgba(0, 97, 143, 255);
            global::Xamarin.Forms.Color @__fn15 = Color.FromRgba(0D, 0D, 0D, 1D);
            global::Xamarin.Forms.Color @__fn16 = Color.FromRgba(37, 55, 72, 255);
            global::Xamarin.Forms.Color @__fn17 = Color.FromRgba(255D, 255D, 255D, 1D);
            global::Xamarin.Forms.Color @__fn18 = Color.FromRgba(255, 32, 79, 255);
            global::Xamarin.Forms.Color @__fn19 = Color.FromRgba(186, 47, 125, 255);
            global::Xamarin.Forms.Color @__fn20 = Color.FromRgba(229, 232, 237, 255);
            global::Xamarin.Forms.Color @__fn21 = Color.FromRgba(119, 131, 146, 255);
            global::QuavoNo.Styles.Colors @__fn00 = this;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__fn00, new global::System.Uri("Styles\\Colors.xaml;assembly=QuavoNo", global::System.UriKind.Relative), 2, 2)
            ;
            global::Xamarin.Forms.Internals.NameScope @__fn01 = new global::Xamarin.Forms.Internals.NameScope();
            @__fn00.Add("FlockWhite", @__fn03);
            @__fn00.Add("Gray", @__fn04);
            @__fn00.Add("PrimaryColor", @__fn05);
            @__fn00.Add("SecondaryColor", @__fn06);
            @__fn00.Add("HeaderFontColor", @__fn07);
            @__fn00.Add("PrimaryFontColor", @__fn08);
            @__fn00.Add("SecondaryFontColor", @__fn09);
            @__fn00.Add("LabelSectionText", @__fn10);
            @__fn11.iOS = Color.FromRgba(3, 4, 5, 124);
            @__fn11.Android = Color.FromRgba(3, 4, 5, 124);
            @__fn11.WinPhone = Color.FromRgba(3, 4, 5, 153);
            @__fn00.Add("ColorBlack05", @__fn11);
            @__fn00.Add("AccentColor", @__fn12);
            @__fn00.Add("BackgroundColor", @__fn13);
            @__fn00.Add("DarkBackgroundColor", @__fn14);
            @__fn00.Add("BlackColor", @__fn15);
            @__fn00.Add("BlackTextColor", @__fn16);
            @__fn00.Add("WhiteColor", @__fn17);
            @__fn00.Add("ValidationErrorColor", @__fn18);
            @__fn00.Add("PinkColor", @__fn19);
            @__fn00.Add("GrayColor", @__fn20);
            @__fn00.Add("DarkGrayColor", @__fn21);
        }
        
        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(Colors));
        }
    }
}
