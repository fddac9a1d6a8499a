using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuavoNo.Converters
{
    /// <summary>
    /// Placeholder of the message editor: a notice when the conversation is blocked.
    /// </summary>
    public class BlockedPlaceholderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is bool b && b ? "You can no longer send messages here" : "Type a message...";

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
