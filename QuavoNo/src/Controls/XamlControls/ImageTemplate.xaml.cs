using QuavoNo.Controls.CSControls;
using QuavoNo.Models.Models.Customizations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Controls.XamlControls
{
    /// <summary>
    /// Picture tile of a list item; the name under it shows only for an alphabetical list (a list
    /// in the organiser's order shows the pictures alone).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageTemplate : ContentView
    {
        public static readonly BindableProperty PageOrderTypeProperty =
            BindableProperty.Create(nameof(PageOrderType), typeof(PageOrderBy), typeof(ImageTemplate), PageOrderBy.Alphabetical,
                propertyChanged: (b, o, n) => ((ImageTemplate)b).nameLabel.IsVisible = (PageOrderBy)n == PageOrderBy.Alphabetical);

        public PageOrderBy PageOrderType
        {
            get => (PageOrderBy)GetValue(PageOrderTypeProperty);
            set => SetValue(PageOrderTypeProperty, value);
        }

        public ImageType ImageType
        {
            get => image.ImageType;
            set => image.ImageType = value;
        }

        public ImageTemplate()
        {
            InitializeComponent();
        }
    }
}
