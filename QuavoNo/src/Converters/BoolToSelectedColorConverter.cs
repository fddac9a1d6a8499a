using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuavoNo.Converters
{
    /// <summary>
    /// A selected chip takes the theme's primary colour; an unselected one the colour passed as
    /// parameter, or white.
    /// </summary>
    public class BoolToSelectedColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool b && b)
                return ThemeColor.Get("PrimaryColor", Color.Default);
            return parameter is Color color ? color : Color.White;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
