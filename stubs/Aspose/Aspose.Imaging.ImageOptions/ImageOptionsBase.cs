// Stand-in for the Aspose.Imaging save options base.
namespace Aspose.Imaging.ImageOptions
{
    public abstract class ImageOptionsBase
    {
        public IColorPalette Palette { get; set; }
    }
}
