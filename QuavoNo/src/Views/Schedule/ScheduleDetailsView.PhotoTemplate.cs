/*
 * Sets how each receipt photo shows in ReceiptPhotos: every item becomes a 120-by-120 cropped,
 * rounded cached image bound to the item's Photo, and tapping it runs the page's photo-details
 * command with that item.
 */
using FFImageLoading.Transformations;
using QuavoNo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Schedule
{
	public partial class ScheduleDetailsView : ContentPage
	{
        private void InitializeReceiptPhotos()
        {
            // Must run after InitializeComponent, because the template below reads mainGrid and
            // assigns to ReceiptPhotos, both created there.

            DataTemplate loadDataTemplate = new DataTemplate(() =>
            {
                var child = new FFImageLoading.Forms.CachedImage
                {
                    WidthRequest = 120,
                    HeightRequest = 120,
                    Aspect = Aspect.AspectFill,
                };

                child.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, new Binding("Photo"));

                var tap = new TapGestureRecognizer();
                // Inside the template the binding context is the item, so the command is reached
                // through mainGrid's context instead.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.GotoPhotoDetailsPageCommand", source: this.mainGrid));
                // "." passes the tapped item itself as the command parameter.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                child.GestureRecognizers.Add(tap);

                child.Transformations.Add(new RoundedTransformation() { Radius = 40 });

                return child;
            });

            this.ReceiptPhotos.ItemTemplate = loadDataTemplate;
        }
	}
}
