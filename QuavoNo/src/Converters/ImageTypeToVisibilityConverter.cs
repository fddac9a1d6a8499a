using System;
using System.Globalization;
using Xamarin.Forms;
using QuavoNo.Controls.CSControls;

namespace QuavoNo.Converters
{
    /// <summary>
    /// True when the image type equals the one given as parameter (Square when none is given).
    /// </summary>
    public class ImageTypeToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var wanted = parameter == null ? ImageType.Square : (ImageType)Enum.Parse(typeof(ImageType), parameter.ToString());
            return value is ImageType type && type == wanted;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
