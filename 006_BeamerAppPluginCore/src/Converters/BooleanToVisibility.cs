/*
 * Converts a bool for WPF bindings: to Visible or Collapsed for a Visibility target, and to its
 * negation for a bool target. The reverse direction is unsupported.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace BeamerApp.Plugin.Core.Converters
{
    public class BooleanToVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType == typeof(Visibility))
            {
                if ((bool)value)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
            // Any other target type throws. In both branches value must be a bool, or the cast
            // throws.
            if (targetType != typeof(bool))
            {
                throw new InvalidOperationException("The target must be a boolean");
            }
            return !((bool)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
