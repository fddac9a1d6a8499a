using FFImageLoading.Forms;
using QuavoNo.Controls;
using QuavoNo.ViewModels.Speakers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Speakers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SpeakersDetailsView : ContentPage
    {
        public SpeakersDetailsView()
        {
            InitializeComponent();
        }

        private DataTemplate CreateSpeakerPhotoTemplate()
        {
            // The factory runs once per templated item, so each gets its own image and tap
            // recognizer.
            return new DataTemplate(() =>
                new CachedImage
                {
                    WidthRequest = 120,
                    Aspect = Aspect.AspectFill,
                    HeightRequest = 120,
                    Source = new Binding
                    {
                        Path = "Photo"
                    },
                    Transformations =
                    {
                        new FFImageLoading.Transformations.RoundedTransformation()
                        {
                            // A radius of 40 on a 120 by 120 image rounds the corners, leaving
                            // flat edges between them.
                            Radius = 40
                        }
                    },
                    GestureRecognizers =
                    {
                        new TapGestureRecognizer
                        {
                            // The command lives on the view model of actionBar, not the item,
                            // because inside the template the BindingContext is the item;
                            // CommandParameter "." passes that item itself.
                            Command = new Binding { Source = actionBar, Path = "BindingContext.GotoPhotoDetailsPageCommand" },
                            CommandParameter = new Binding(".")
                        }
                    }
                });
        }
    }
}
