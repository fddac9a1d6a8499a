/*
 * Lets XAML triggers react to password strength by running the shared strong password rule on the
 * bound text.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using QuavoNo.Validations;

namespace QuavoNo.Converters
{
    /// <summary>
    /// True when the password passes the app's strong password rule.
    /// </summary>
    public class StrongPasswordTriggerConverter : IValueConverter
    {
        /// <summary>
        /// One rule instance serves every converter instance and every binding.
        /// </summary>
        private static readonly StrongPasswordRule<string> Rule = new StrongPasswordRule<string>();

        /// <summary>
        /// A value that is not a string reaches the rule as null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => Rule.Check(value as string);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
