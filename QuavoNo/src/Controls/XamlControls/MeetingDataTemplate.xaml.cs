/*
 * Exposes a command and its parameter as bindable properties so a page can bind them onto the
 * card; the class itself only stores them.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Controls.XamlControls
{
    /// <summary>
    /// Card of one meeting; the bookmark glyph runs Command with CommandParameter.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MeetingDataTemplate : ContentView
    {
        /// <summary>
        /// Neither property has a default value or a change callback, so setting them does nothing
        /// in this code beyond storing the value.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(MeetingDataTemplate));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(MeetingDataTemplate));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public MeetingDataTemplate()
        {
            InitializeComponent();
        }
    }
}
