/*
 * Colours a label by selection: true takes the theme's PrimaryColor and anything else its
 * DarkGrayColor, with Color.Default and Color.Gray passed as the fallbacks to ThemeColor.Get.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuavoNo.Converters
{
    public class BoolToSelectedLabelColor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is bool b && b ? ThemeColor.Get("PrimaryColor", Color.Default) : ThemeColor.Get("DarkGrayColor", Color.Gray);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
