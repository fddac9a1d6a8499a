/*
 * Reports whether the bound value is a collection with at least one item; null or any
 * non-collection value gives false.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuavoNo.Converters
{
    public class CollectionHasItemsConverter : IValueConverter
    {
        /// <summary>
        /// Only one MoveNext is tried, so a lazy sequence is not walked in full; a string counts as
        /// a collection of its characters.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is System.Collections.IEnumerable items && items.GetEnumerator().MoveNext();

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
