/*
 * Maps true to 1 and anything else, null included, to 0; back, only a non-zero int is true, so a
 * boxed double gives false.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuavoNo.Converters
{
    public class BoolToIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is bool b && b ? 1 : 0;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value is int i && i != 0;
    }
}
