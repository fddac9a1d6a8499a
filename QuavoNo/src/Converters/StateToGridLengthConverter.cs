using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.StateSquid;

namespace QuavoNo.Converters
{
    /// <summary>
    /// A row takes the rest of the space only while the state is None, and collapses otherwise.
    /// </summary>
    public class StateToGridLengthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is State state && state != State.None ? new GridLength(0) : GridLength.Star;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
