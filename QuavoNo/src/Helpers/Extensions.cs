/*
 * Adds a reflection helper to Xamarin.Forms bindable objects. It reads a field by name from the
 * object's runtime type, whether the field is public or not and instance or static, and casts the
 * value to a reference type.
 */
using System;
using System.Reflection;
using Xamarin.Forms;

namespace QuavoNo.Helpers
{
    public static class Extensions
    {
        /// <summary>
        /// Get Internal Property Source Field
        /// </summary>
        /// <typeparam name="T">Property Object Type</typeparam>
        /// <param name="propertyKeyName">KeyName</param>
        public static T GetInternalField<T>(this BindableObject element, string propertyKeyName) where T : class
        {
            // GetField returns null when no field matches, and the null-conditional then gives a
            // null result instead of throwing. A field holding another type makes the cast throw.
            return (T)element.GetType().GetField(propertyKeyName,
                BindingFlags.Instance |
                BindingFlags.Static |
                BindingFlags.Public |
                BindingFlags.NonPublic |
                BindingFlags.FlattenHierarchy)?.GetValue(element);
        }
    }
}
