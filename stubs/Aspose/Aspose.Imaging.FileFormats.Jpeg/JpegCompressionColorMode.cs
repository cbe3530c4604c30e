// Stand-in for the Aspose.Imaging JPEG colour modes.
namespace Aspose.Imaging.FileFormats.Jpeg
{
    public enum JpegCompressionColorMode
    {
        Grayscale,
        YCbCr
    }
}
