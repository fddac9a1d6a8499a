using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.StateSquid;

namespace QuavoNo.Converters
{
    /// <summary>
    /// While a page loads or saves its background is the theme's gray; otherwise its primary
    /// colour.
    /// </summary>
    public class StateToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is State state && (state == State.Loading || state == State.Saving)
                ? ThemeColor.Get("GrayColor", Color.LightGray)
                : ThemeColor.Get("PrimaryColor", Color.Default);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
