// Stand-in for the Aspose.Imaging colour palette.
namespace Aspose.Imaging
{
    public interface IColorPalette
    {
    }
}
