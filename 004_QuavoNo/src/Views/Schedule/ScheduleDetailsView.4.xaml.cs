using FFImageLoading.Transformations;
using QuavoNo.ModelExtensions;
using QuavoNo.Models.AccountBalances.BalanceItemDetails;
using QuavoNo.Models.Horses.Recipes.Feed;
using QuavoNo.Models.Horses.Recipes.Supplements;
using QuavoNo.Models.Horses.RidingHours;
using QuavoNo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Schedule
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ScheduleDetailsView : ContentPage
	{
        public ScheduleDetailsView()
        {
            // Must run first, because the template below reads mainGrid and assigns to
            // ReceiptPhotos, both created here.
            InitializeComponent();

            // The factory runs once per item, so each thumbnail gets its own image, gesture and
            // transformation.
            DataTemplate loadDataTemplate = new DataTemplate(() =>
            {
                var child = new FFImageLoading.Forms.CachedImage
                {
                    WidthRequest = 120,
                    HeightRequest = 120,
                    Aspect = Aspect.AspectFill,
                };

                child.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, new Binding("Photo"));

                child.GestureRecognizers.Add(
                    new TapGestureRecognizer()
                    {
                        Command = new Binding("BindingContext.GotoPhotoDetailsPageCommand", source: this.mainGrid),
                        CommandParameter = new Binding("."),
                    }
                );

                child.Transformations.Add(new RoundedTransformation() { Radius = 40 });

                return child;
            });

            this.ReceiptPhotos.ItemTemplate = loadDataTemplate;
        }
	}
}
