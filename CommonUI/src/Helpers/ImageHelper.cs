/*
 * Converts a System.Drawing bitmap into a WPF image by encoding it as PNG into memory and decoding
 * it back.
 */
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CommonUI.Helpers
{
    public static class ImageHelper
    {
        /// <summary>
        /// A frozen WPF image of the bitmap (a resource image, for example).
        /// </summary>
        public static ImageSource BitmapToImageSource(System.Drawing.Bitmap bitmap)
        {
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                stream.Position = 0;

                var image = new BitmapImage();
                image.BeginInit();
                // OnLoad reads the whole stream during EndInit, so the image does not depend on
                // the stream that the using block disposes.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                // Freezing makes the image read-only, so it can be used from threads other than
                // the one that built it.
                image.Freeze();
                return image;
            }
        }
    }
}
