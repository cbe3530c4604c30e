// Stand-in for the Aspose.Imaging PNG save options that 013 sets.
using Aspose.Imaging.FileFormats.Png;

namespace Aspose.Imaging.ImageOptions
{
    public class PngOptions : ImageOptionsBase
    {
        public int CompressionLevel { get; set; }
        public bool Progressive { get; set; }
        public PngColorType ColorType { get; set; }
    }
}
