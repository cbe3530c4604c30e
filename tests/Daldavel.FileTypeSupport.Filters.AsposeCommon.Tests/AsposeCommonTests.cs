/*
 * Exercises the archive image compressor and the licence-gated converters on zip archives built in
 * a temporary folder that each test gets for itself. Picture makes a repeatable noisy 160×120
 * image, Archive packs named entries into deck.pptx, and Entry reads one entry back. The
 * compressor tests compare the returned statistics with the rewritten archive on disk. The last
 * test expects the spreadsheet, slide and data-URI entry points to fail in their type initializers
 * and to leave the files untouched.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Cells;
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Imaging;
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Slides;
using SkiaSharp;
using Xunit;

namespace Daldavel.FileTypeSupport.Filters.AsposeCommon.Tests
{
    public class AsposeCommonTests : IDisposable
    {
        private readonly string _work = Path.Combine(Path.GetTempPath(), "asposeCommonTests_" + Guid.NewGuid().ToString("N"));

        public AsposeCommonTests()
        {
            Directory.CreateDirectory(_work);
        }

        public void Dispose()
        {
            Directory.Delete(_work, true);
        }

        // A noisy opaque picture, encoded in the given format and quality.
        private static byte[] Picture(SKEncodedImageFormat format, int quality)
        {
            // The fixed seed gives every call the same pixels, so two pictures in one format and
            // quality can be compared and their sizes repeat from run to run.
            var random = new Random(1);
            using (var bitmap = new SKBitmap(160, 120, SKColorType.Rgba8888, SKAlphaType.Opaque))
            {
                // The random noise on each channel makes the image hard to compress, so a lower
                // quality gives a clear drop in size. The values never wrap when cast to byte: red
                // reaches at most 159 + 59 = 218 and green at most 119 + 59 = 178.
                for (int y = 0; y < bitmap.Height; y++)
                    for (int x = 0; x < bitmap.Width; x++)
                        bitmap.SetPixel(x, y, new SKColor((byte)(x + random.Next(60)), (byte)(y + random.Next(60)), (byte)random.Next(256)));
                using (var image = SKImage.FromBitmap(bitmap))
                using (var data = image.Encode(format, quality))
                    return data.ToArray();
            }
        }

        private string Archive(params (string Name, byte[] Bytes)[] entries)
        {
            // The file name is fixed, and ZipFile.Open in Create mode refuses to open a file that
            // already exists, so each test may call Archive only once.
            var path = Path.Combine(_work, "deck.pptx");
            using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
                foreach (var (name, bytes) in entries)
                    using (var stream = zip.CreateEntry(name).Open())
                        stream.Write(bytes, 0, bytes.Length);
            return path;
        }

        private static byte[] Entry(string archive, string name)
        {
            using (var zip = ZipFile.OpenRead(archive))
            using (var stream = new MemoryStream())
            {
                // GetEntry returns null for a name that is not in the archive, so asking for an
                // absent entry fails here with a NullReferenceException.
                zip.GetEntry(name).Open().CopyTo(stream);
                return stream.ToArray();
            }
        }

        [Fact]
        public void CompressesTheJpegAndPngImagesInsideAnArchive()
        {
            // The first entry is a four-byte non-image entry; the length check below expects it to
            // come through unchanged.
            var archive = Archive(("ppt/slides/slide1.xml", new byte[] { 60, 112, 47, 62 }),
                ("ppt/media/image1.jpeg", Picture(SKEncodedImageFormat.Jpeg, 100)),
                ("ppt/media/image2.png", Picture(SKEncodedImageFormat.Png, 100)));

            // The sources are encoded at quality 100 and recompressed at 50, which the assertions
            // below expect to cut the image bytes to less than half.
            var stats = ArchiveCompressor.CompressArchive(archive, 50);

            Assert.Null(stats.ExceptionMessage);
            Assert.Equal(2, stats.ImageCount);
            Assert.True(stats.ImageCompressedSize < stats.ImageOriginalSize / 2);
            Assert.True(stats.TotalReductionPercent > 0);
            // FinalArchiveSize must equal the size of the file at the same path, so the compressor
            // is expected to rewrite the archive in place.
            Assert.Equal(new FileInfo(archive).Length, stats.FinalArchiveSize);
            Assert.Equal(4, Entry(archive, "ppt/slides/slide1.xml").Length);
            foreach (var name in new[] { "ppt/media/image1.jpeg", "ppt/media/image2.png" })
                Assert.Equal(160, SKBitmap.Decode(Entry(archive, name)).Width);
        }

        [Fact]
        public void AnImageThatDoesNotShrinkAtTheGivenQualityIsKept()
        {
            // The source is already encoded at quality 20, so re-encoding it at 95 is not expected
            // to make it smaller. The test expects the original bytes to be kept and the two sizes
            // reported as equal.
            var original = Picture(SKEncodedImageFormat.Jpeg, 20);
            var archive = Archive(("word/media/image1.jpg", original));

            var stats = ArchiveCompressor.CompressArchive(archive, 95);

            // An image that is left unchanged still counts toward ImageCount.
            Assert.Equal(1, stats.ImageCount);
            Assert.Equal(stats.ImageOriginalSize, stats.ImageCompressedSize);
            Assert.Equal(original, Entry(archive, "word/media/image1.jpg"));
        }

        [Fact]
        public void TheConvertersAndDataUriCompressionAreRefusedWithoutALicence()
        {
            var archive = Archive(("ppt/media/image1.jpeg", Picture(SKEncodedImageFormat.Jpeg, 100)));
            var before = File.ReadAllBytes(archive);
            var dataUri = "data:image/jpeg;base64," + Convert.ToBase64String(Picture(SKEncodedImageFormat.Jpeg, 100));

            // A TypeInitializationException means the call fails in a static constructor before
            // any work is done. The byte comparison and the empty *.html search below confirm that
            // nothing was changed or written.
            Assert.Throws<TypeInitializationException>(() => CellsToHtmlConverter.Convert(Path.Combine(_work, "book.xlsx"), _work, false));
            // The out value is discarded with _, since the call is expected to throw before it is
            // set.
            Assert.Throws<TypeInitializationException>(() => SlidesToHtmlConverter.ConvertToHtml5(archive, Path.Combine(_work, "out.html"), out _, true));
            // The whole data URI, including its image/jpeg prefix, is passed in, the form in which
            // CompressBase64 receives it.
            Assert.Throws<TypeInitializationException>(() => PreviewImageUtils.CompressBase64(dataUri));
            Assert.Equal(before, File.ReadAllBytes(archive));
            Assert.Empty(Directory.GetFiles(_work, "*.html"));
        }
    }
}
