using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Controls.XamlControls
{
    /// <summary>
    /// Search box bound to the list view model's SearchTerm and SearchCommand, with a filter
    /// button (FilterCommand) shown when FilterVisibility is set.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TopHeaderWithSearchBar : ContentView
    {
        public static readonly BindableProperty FilterVisibilityProperty =
            BindableProperty.Create(nameof(FilterVisibility), typeof(bool), typeof(TopHeaderWithSearchBar), false,
                propertyChanged: (b, o, n) => ((TopHeaderWithSearchBar)b).filterLabel.IsVisible = (bool)n);

        public bool FilterVisibility
        {
            get => (bool)GetValue(FilterVisibilityProperty);
            set => SetValue(FilterVisibilityProperty, value);
        }

        public TopHeaderWithSearchBar()
        {
            InitializeComponent();
        }
    }
}
