/*
 * Hashes the text and uses the hash to pick one colour from a fixed palette, so equal text always
 * gets the same colour.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuavoNo.Converters
{
    /// <summary>
    /// Picks a colour from the text, so the same name always gets the same colour.
    /// </summary>
    public class StringToRandomColorConverter : IValueConverter
    {
        /// <summary>
        /// Eight entries; the index is taken modulo this length, so entries can be added without
        /// other changes.
        /// </summary>
        private static readonly Color[] Colors =
        {
            Color.FromHex("#4069B1"), Color.FromHex("#00DA94"), Color.FromHex("#EC2029"), Color.FromHex("#F5A623"),
            Color.FromHex("#7B61FF"), Color.FromHex("#1481BF"), Color.FromHex("#FF204F"), Color.FromHex("#778392")
        };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or a non-string becomes empty text, which keeps the hash at 0 and always picks
            // the first colour.
            var text = value as string ?? string.Empty;
            var hash = 0;
            foreach (var c in text)
                hash = unchecked(hash * 31 + c);
            // Clearing the sign bit keeps the index non-negative after the hash wraps.
            return Colors[(hash & int.MaxValue) % Colors.Length];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
