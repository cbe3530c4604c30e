// Stand-in for the Aspose.Imaging JPEG compression modes.
namespace Aspose.Imaging.FileFormats.Jpeg
{
    public enum JpegCompressionMode
    {
        Baseline,
        Progressive
    }
}
