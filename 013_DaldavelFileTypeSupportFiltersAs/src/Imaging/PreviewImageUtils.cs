/*
 * Shrinks large base64 data-URI images by re-encoding them with Aspose.Imaging, after the static
 * constructor has applied the Imaging license. CompressBase64 decodes the payload after the
 * ;base64, marker. It sends PNGs to an indexed-palette encoder and any other image to a
 * low-quality progressive JPEG encoder, and each encoder rebuilds a data URI with its own prefix.
 * The shorter of the input and the rebuilt string is returned, and any exception returns the input
 * unchanged.
 */
using Aspose.Imaging.ImageOptions;
using System;
using System.IO;
using Aspose.Imaging;
using Aspose.Imaging.FileFormats.Jpeg;
using Aspose.Imaging.FileFormats.Png;
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Licensers;

namespace Daldavel.FileTypeSupport.Filters.AsposeCommon.Imaging
{
    public static class PreviewImageUtils
    {
        private const string JpegPrefix = "data:image/jpeg;base64,";
        private const string PngPrefix = "data:image/png;base64,";
        private const string Base64Mark = ";base64,";

        static PreviewImageUtils()
        {
            ImagingLicenser.LoadLicense();
        }

        public static string CompressBase64(string src)
        {
            try
            {
                // Skip small images
                if (src.Length < 50000)
                {
                    return src;
                }

                // Everything before the marker, such as the MIME header, is discarded. Without the
                // marker the string is returned as it is.
                var index = src.IndexOf(Base64Mark, StringComparison.Ordinal);
                if (index == -1)
                {
                    return src;
                }

                // Trim drops whitespace around the payload. An invalid base64 payload throws
                // FormatException, which the catch turns into returning src.
                var buffers = Convert.FromBase64String(src.Substring(index + Base64Mark.Length).Trim());
                using (var stream = new MemoryStream(buffers))
                {
                    using (var image = Image.Load(stream))
                    {
                        if (image is PngImage pngImage)
                        {
                            var pngStr = CompressImage(pngImage);
                            // Ties keep the original. A 60000-char input re-encoded to 40000 chars
                            // returns the new string, but one re-encoded to 60000 or more returns
                            // src.
                            return src.Length <= pngStr.Length ? src : pngStr;
                        }
                        
                        // Every non-PNG image goes through this cast, so any format other than
                        // JPEG makes it throw and ends in the catch.
                        var jpgStr = CompressImage((JpegImage)image);
                        return src.Length <= jpgStr.Length ? src : jpgStr;
                    }
                }
            }
            catch (Exception)
            {
                return src;
            }
        }

        private static string CompressImage(PngImage image)
        {
            // Indexed-colour PNG output needs a palette; this one has at most 256 entries derived
            // from the image itself.
            var palette = Aspose.Imaging.ColorPaletteHelper.GetCloseTransparentImagePalette(image, 256);
            using (var destination = new MemoryStream())
            {
                image.Save(destination,
                    new PngOptions()
                    {
                        CompressionLevel = 9,
                        Progressive = true,
                        ColorType = PngColorType.IndexedColor,
                        Palette = palette,
                    });
                return $"{PngPrefix}{Convert.ToBase64String(destination.ToArray())}";
            }
        }

        private static string CompressImage(JpegImage image)
        {
            using (var destination = new MemoryStream())
            {
                image.Save(destination,
                    new JpegOptions()
                    {
                        CompressionType = JpegCompressionMode.Progressive,
                        ColorType = JpegCompressionColorMode.YCbCr,
                        Quality = 25,
                    });
                return $"{JpegPrefix}{Convert.ToBase64String(destination.ToArray())}";
            }
        }
    }
}
