using Xamarin.Forms;

namespace QuavoNo.Controls
{
    /// <summary>
    /// Entry with rounded corners (drawn by the platform renderers); ShowError marks it invalid.
    /// </summary>
    public class RoundedEntry : Entry
    {
        public static readonly BindableProperty ShowErrorProperty =
            BindableProperty.Create(nameof(ShowError), typeof(bool), typeof(RoundedEntry), false);

        public bool ShowError
        {
            get => (bool)GetValue(ShowErrorProperty);
            set => SetValue(ShowErrorProperty, value);
        }
    }
}
