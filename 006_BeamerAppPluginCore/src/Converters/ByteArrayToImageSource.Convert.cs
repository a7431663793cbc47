/*
 * Turns image bytes into a BitmapImage for WPF binding; anything but a non-empty byte array gives
 * null.
 */
using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace BeamerApp.Plugin.Core.Converters
{
    public partial class ByteArrayToImageSource
    {
        /// <summary>
        /// Turns image bytes into a frozen BitmapImage; null stays null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is not byte[] bytes || bytes.Length == 0)
                return null;
            var image = new BitmapImage();
            using (var stream = new MemoryStream(bytes))
            {
                image.BeginInit();
                // OnLoad reads the whole stream during EndInit, so the stream can be disposed when
                // the using block ends.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
            }
            // Once frozen, the bitmap can be used from threads other than the one that made it.
            image.Freeze();
            return image;
        }
    }
}
