/*
 * Turns a bool into 1 or 0 and back, returning the numeric type the binding asks for.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuavoNo.Converters
{
    /// <summary>
    /// True gives 1 (a visible border line), false gives 0.
    /// </summary>
    public class BoolToDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = value is bool b && b ? 1d : 0d;
            // An int target gets a boxed int, since a boxed double cannot be unboxed as int.
            return targetType == typeof(int) ? (object)(int)result : result;
        }

        /// <summary>
        /// Any number above 0 is true; null converts to 0 and so gives false.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => System.Convert.ToDouble(value) > 0;
    }
}
