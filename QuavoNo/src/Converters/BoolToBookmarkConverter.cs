using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuavoNo.Converters
{
    /// <summary>
    /// Material Design Icons glyph: bookmark when set, bookmark outline when not.
    /// </summary>
    public class BoolToBookmarkConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is bool b && b ? "\uF0C0" : "\uF0C3";

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
