/*
 * Declares a WPF value converter whose ConvertBack always throws NotImplementedException, so
 * bindings through it must be one-way.
 */
using System;
using System.Windows;

namespace BeamerApp.Plugin.Core.Converters
{
    public partial class ByteArrayToImageSource : System.Windows.Data.IValueConverter
    {
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
