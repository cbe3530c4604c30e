// Stand-in for the Aspose.Imaging PNG colour types.
namespace Aspose.Imaging.FileFormats.Png
{
    public enum PngColorType
    {
        Truecolor,
        IndexedColor
    }
}
