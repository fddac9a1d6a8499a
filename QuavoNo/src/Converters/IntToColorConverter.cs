using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuavoNo.Converters
{
    /// <summary>
    /// A positive number gives the theme's secondary colour, zero or less its dark gray.
    /// </summary>
    public class IntToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value != null && System.Convert.ToInt32(value, culture) > 0
                ? ThemeColor.Get("SecondaryColor", Color.Default)
                : ThemeColor.Get("DarkGrayColor", Color.Gray);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
