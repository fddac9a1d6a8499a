using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuavoNo.Converters
{
    /// <summary>
    /// Gives the first letter of a name, upper-cased, for avatar placeholders.
    /// </summary>
    public class NameToFirstLetterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var name = (value as string)?.Trim();
            return string.IsNullOrEmpty(name) ? string.Empty : name.Substring(0, 1).ToUpper(culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
