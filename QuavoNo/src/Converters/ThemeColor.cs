using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuavoNo.Converters
{
    /// <summary>
    /// Reads a colour of the current theme from the application resources.
    /// </summary>
    internal static class ThemeColor
    {
        internal static Color Get(string key, Color fallback) =>
            Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value) && value is Color color ? color : fallback;
    }
}
