// Stand-in for the Aspose.Imaging palette helper: the library has no licence here.
using System;

namespace Aspose.Imaging
{
    public static class ColorPaletteHelper
    {
        public static IColorPalette GetCloseTransparentImagePalette(Image image, int entriesCount)
        {
            throw new InvalidOperationException("Aspose.Imaging: no licence is set.");
        }
    }
}
