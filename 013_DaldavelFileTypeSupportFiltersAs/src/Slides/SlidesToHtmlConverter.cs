/*
 * Renders a presentation file to HTML with Aspose.Slides, either as responsive SVG slides or as
 * HTML5, after the static constructor has applied the Slides license. When compressImages is set,
 * both methods first run ArchiveCompressor on the input file itself, replacing it on disk, and
 * hand back its stats; otherwise the stats are null. The HTML5 path also trims the loaded
 * presentation in memory before saving.
 */
using Aspose.Slides;
using Aspose.Slides.Export;
using Aspose.Slides.LowCode;
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Licensers;

namespace Daldavel.FileTypeSupport.Filters.AsposeCommon.Slides
{
    public static class SlidesToHtmlConverter
    {
        const int _defaultImageQuality = 50;

        static SlidesToHtmlConverter()
        {
            SlidesLicenser.LoadLicense();
        }

        public static void ConvertToSvg(string presentationInputFilePath, string outputHtmlFilePath,
            out Imaging.CompressionStats? compressionResult, bool compressImages = false, 
            int imageQuality = _defaultImageQuality)
        {
            // Compression must finish before Presentation opens the file, because it rewrites the
            // file the presentation then reads. The out value is also null when no image folder is
            // found.
            compressionResult = compressImages ? 
                Imaging.ArchiveCompressor.CompressArchive(presentationInputFilePath, imageQuality) : null;

            using (var presentation = new Presentation(presentationInputFilePath))
            {
                var saveOptions = new HtmlOptions
                {
                    SvgResponsiveLayout = true,
                    HtmlFormatter = HtmlFormatter.CreateDocumentFormatter("", false),
                };
                presentation.Save(outputHtmlFilePath, SaveFormat.Html, saveOptions);
            }
        }

        public static void ConvertToHtml5(string pptxInputFilePath,
            string outputHtmlFilePath, out Imaging.CompressionStats? compressionResult,
            bool compressImages = false, int imageQuality = _defaultImageQuality)
        {
            compressionResult = compressImages ? 
                Imaging.ArchiveCompressor.CompressArchive(pptxInputFilePath, imageQuality) : null;

            using (var presentation = new Presentation(pptxInputFilePath))
            {
                OptimizePresentation(presentation);

                var html5Options = new Html5Options
                {
                    AnimateShapes = false,
                    AnimateTransitions = false,
                };
                presentation.Save(outputHtmlFilePath, SaveFormat.Html5, html5Options);
            }
        }

        private static void OptimizePresentation(Presentation presentation)
        {
            // Remove unused master pages and layouts
            Compress.RemoveUnusedMasterSlides(presentation);
            Compress.RemoveUnusedLayoutSlides(presentation);

            // Compress embedded fonts
            Compress.CompressEmbeddedFonts(presentation);

            // Remove video frames
            foreach (var slide in presentation.Slides)
            {
                // Iterating backwards keeps the indexes still to be visited stable. With shapes
                // [text, video, video], i = 2 and then i = 1 are removed, whereas a forward loop
                // would skip the second video.
                for (int i = slide.Shapes.Count - 1; i >= 0; i--)
                {
                    if (slide.Shapes[i] is IVideoFrame)
                    {
                        slide.Shapes.RemoveAt(i);
                    }
                }
            }
        }
    }
}
