/*
 * Builds the template for a speaker's photos: each item becomes a 120 by 120 cached image with
 * rounded corners, filled and cropped, and showing the item's Photo. Tapping it runs a command
 * taken from actionBar's binding context.
 */
using FFImageLoading.Forms;
using QuavoNo.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Speakers
{
    public partial class SpeakersDetailsView : ContentPage
    {
        private DataTemplate CreateSpeakerPhotoTemplate()
        {
            return new DataTemplate(() =>
            {
                var image = new CachedImage
                {
                    WidthRequest = 120,
                    Aspect = Aspect.AspectFill,
                    HeightRequest = 120,
                    Transformations =
                    {
                        new FFImageLoading.Transformations.RoundedTransformation()
                        {
                            Radius = 40
                        }
                    }
                };
                image.SetBinding(CachedImage.SourceProperty, new Binding { Path = "Photo" });
                var tap = new TapGestureRecognizer();
                // The item's own binding context is the photo item, so the command is taken from
                // actionBar instead.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding { Source = actionBar, Path = "BindingContext.GotoPhotoDetailsPageCommand" });
                // "." passes the whole bound item as the command parameter.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                image.GestureRecognizers.Add(tap);
                return image;
            });
        }
    }
}
