// Stand-in for the Aspose.Imaging JPEG image.
namespace Aspose.Imaging.FileFormats.Jpeg
{
    public class JpegImage : Image
    {
    }
}
