// Stand-in for the Aspose.Imaging JPEG save options that 013 sets.
using Aspose.Imaging.FileFormats.Jpeg;

namespace Aspose.Imaging.ImageOptions
{
    public class JpegOptions : ImageOptionsBase
    {
        public JpegCompressionMode CompressionType { get; set; }
        public JpegCompressionColorMode ColorType { get; set; }
        public int Quality { get; set; }
    }
}
