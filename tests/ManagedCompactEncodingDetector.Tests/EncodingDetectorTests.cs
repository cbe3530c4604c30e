/*
 * Checks that EncodingDetector.Detect, given a stream, recovers the code page of text written in
 * four encodings, one of them with a byte order mark. It also checks that Detect returns null when
 * the bytes point to no encoding.
 */
using System.IO;
using System.Linq;
using System.Text;
using ManagedCompactEncodingDetector;
using Xunit;

namespace ManagedCompactEncodingDetector.Tests
{
    public class EncodingDetectorTests
    {
        [Theory]
        [InlineData("utf-8", false, "Grüße aus Köln, déjà vu — 日本語")]
        [InlineData("utf-16", true, "Hello world, grüße")]
        [InlineData("windows-1252", false, "Café déjà vu, naïve façade – “quoted” résumé à la carte, crème brûlée.")]
        [InlineData("shift_jis", false, "日本語のテキストです。これはシフトJISで書かれた文章の例です。")]
        public void DetectsTheEncodingOfText(string encodingName, bool withPreamble, string text)
        {
            var encoding = Encoding.GetEncoding(encodingName);
            // When withPreamble is true, the encoding's preamble is placed before the encoded
            // text. For utf-16 this puts the byte order mark first, so the detector sees it before
            // the text.
            var bytes = (withPreamble ? encoding.GetPreamble() : new byte[0]).Concat(encoding.GetBytes(text)).ToArray();

            var detected = new EncodingDetector().Detect(new MemoryStream(bytes));

            Assert.Equal(encoding.CodePage, detected.CodePage);
        }

        [Fact]
        public void ReturnsNullWhenNothingCanBeTold()
        {
            // Each byte value from 0 to 255 appears twice in order, because the cast to byte wraps
            // at 256. For this mix Detect must give null rather than a guess.
            var bytes = Enumerable.Range(0, 512).Select(i => (byte)i).ToArray();

            Assert.Null(new EncodingDetector().Detect(new MemoryStream(bytes)));
        }
    }
}
