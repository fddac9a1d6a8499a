/*
 * Builds the item templates for icons and photos: each makes a cached, rounded image bound to one
 * item property, plus a tap that hands the item to a command.
 */
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Organizations {
	public partial class OrganizationDetailsView : ContentPage {
		
		private DataTemplate CreateIconTemplate() {
			// The factory runs once for each displayed item, so every item gets its own image and
			// tap recognizer.
			return new DataTemplate(() => {
				var icon = new CachedImage {
					WidthRequest = 35D,
					Margin = new Thickness(6D),
					HeightRequest = 35D
				};
				icon.SetBinding(CachedImage.SourceProperty, new Binding("Icon"));
				icon.Transformations.Add(new RoundedTransformation { Radius = 40D });
				
				var tap = new TapGestureRecognizer();
				// The item is the binding context here, so the command is read from actionBar's
				// binding context instead.
				tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.DeepLinkCommand", source: actionBar));
				// The "." path passes the whole item as the command parameter.
				tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
				icon.GestureRecognizers.Add(tap);
				return icon;
			});
		}
		
		private DataTemplate CreatePhotoTemplate() {
			return new DataTemplate(() => {
				var photo = new CachedImage {
					WidthRequest = 120D,
					Aspect = Aspect.AspectFill,
					HeightRequest = 120D
				};
				photo.SetBinding(CachedImage.SourceProperty, new Binding("Photo"));
				
				var tap = new TapGestureRecognizer();
				// Same pattern as the icon tap, but it targets the photo details command.
				tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.GotoPhotoDetailsPageCommand", source: actionBar));
				tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
				photo.GestureRecognizers.Add(tap);
				
				photo.Transformations.Add(new RoundedTransformation { Radius = 40D });
				return photo;
			});
		}
	}
}
