// Stand-in for the Aspose.Slides low-code compression helpers: the library has no licence here.
using System;

namespace Aspose.Slides.LowCode
{
    public static class Compress
    {
        public static void RemoveUnusedMasterSlides(Presentation pres) => throw NotLicensed();

        public static void RemoveUnusedLayoutSlides(Presentation pres) => throw NotLicensed();

        public static void CompressEmbeddedFonts(Presentation pres) => throw NotLicensed();

        private static Exception NotLicensed() => new InvalidOperationException("Aspose.Slides: no licence is set.");
    }
}
