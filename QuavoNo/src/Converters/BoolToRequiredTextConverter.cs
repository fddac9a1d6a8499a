/*
 * Maps a question's required flag to the text after its label: " *" for true, and an empty string
 * for false, null or any non-bool value.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuavoNo.Converters
{
    /// <summary>
    /// Adds the required marker after a question's label.
    /// </summary>
    public class BoolToRequiredTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is bool b && b ? " *" : string.Empty;

        /// <summary>
        /// The conversion is display-only, so a two-way binding that writes back throws
        /// NotSupportedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
