using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuavoNo.Converters
{
    /// <summary>
    /// Material Design Icons glyph: filled thumb when liked (true or a positive count), outline
    /// otherwise.
    /// </summary>
    public class LikeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var liked = value is bool b ? b : value != null && System.Convert.ToInt32(value, culture) > 0;
            return liked ? "\uF513" : "\uF514";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
