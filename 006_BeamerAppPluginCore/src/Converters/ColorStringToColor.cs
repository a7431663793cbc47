/*
 * Turns a colour string from a binding into a WPF Color, passing null through unchanged, and
 * formats a value back to text with a BrushConverter.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace BeamerApp.Plugin.Core.Converters
{
    public class ColorStringToColor : System.Windows.Data.IValueConverter
    {
        private readonly BrushConverter _colorConverter = new BrushConverter();

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            // Accepts the forms ColorConverter parses, such as "#FF0000" or "Red"; text it cannot
            // parse throws.
            return (Color)ColorConverter.ConvertFromString(value as string);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return _colorConverter.ConvertToString(value);
        }
    }
}
