// Stand-in for the Aspose.Imaging PNG image.
namespace Aspose.Imaging.FileFormats.Png
{
    public class PngImage : Image
    {
    }
}
