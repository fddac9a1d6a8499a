/*
 * Builds the organization details page, giving its four lists item templates made in code and
 * letting the rating control take touch input only while the page is on screen.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuavoNo.Views.Organizations {

  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class OrganizationDetailsView : ContentPage {

    public OrganizationDetailsView() {
      InitializeComponent();
      // Runs after InitializeComponent, because the list fields it assigns to are created there.
      VideosList.ItemTemplate = CreateLinkItemTemplate();
      SocialMediaList.ItemTemplate = CreateIconTemplate();
      PhotosList.ItemTemplate = CreatePhotoTemplate();
      DocumentsList.ItemTemplate = CreateWebLinkTemplate();
    }

    protected override void OnAppearing() {
      base.OnAppearing();
      // The rating accepts touch only while this page is on screen; OnDisappearing switches it off
      // again.
      this.ratingView.EnableTouchEvents = true;
    }

    protected override void OnDisappearing() {
      this.ratingView.EnableTouchEvents = false;
      base.OnDisappearing();
    }

    private void scrollView_Scrolled(object sender, ScrolledEventArgs e) {

    }
  }
}
