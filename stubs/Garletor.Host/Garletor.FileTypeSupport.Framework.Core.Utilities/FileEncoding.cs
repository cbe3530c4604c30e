// Stand-in for the studio platform's encoding detection of a native file: a byte order mark is certain; otherwise
// text that decodes as UTF-8 is likely UTF-8, a declared encoding (XML declaration, HTML meta charset) is likely
// that encoding, and anything else is guessed as Windows-1252.
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities
{
    public static class FileEncoding
    {
        private static readonly Regex Declared = new Regex(@"(?:encoding|charset)\s*=\s*[""']?([A-Za-z0-9_.:-]+)", RegexOptions.IgnoreCase);

        public static Pair<Codepage, DetectionLevel> Detect(string path, Language language, out string codepageName)
        {
            var bytes = File.ReadAllBytes(path);
            var encoding = Bom(bytes);
            var level = DetectionLevel.Certain;
            if (encoding == null)
            {
                encoding = Declaration(bytes) ?? Utf8(bytes);
                level = DetectionLevel.Likely;
            }
            if (encoding == null)
            {
                encoding = Encoding.GetEncoding(1252);
                level = DetectionLevel.Guess;
            }
            codepageName = encoding.WebName;
            return new Pair<Codepage, DetectionLevel>(new Codepage(encoding), level);
        }

        private static Encoding Bom(byte[] bytes)
        {
            if (bytes.Length >= 3 && bytes[0] == 0xEF && bytes[1] == 0xBB && bytes[2] == 0xBF)
            {
                return new UTF8Encoding(true);
            }
            if (bytes.Length >= 2 && bytes[0] == 0xFF && bytes[1] == 0xFE)
            {
                return Encoding.Unicode;
            }
            return bytes.Length >= 2 && bytes[0] == 0xFE && bytes[1] == 0xFF ? Encoding.BigEndianUnicode : null;
        }

        private static Encoding Declaration(byte[] bytes)
        {
            var match = Declared.Match(Encoding.ASCII.GetString(bytes, 0, System.Math.Min(bytes.Length, 1024)));
            try
            {
                return match.Success ? Encoding.GetEncoding(match.Groups[1].Value) : null;
            }
            catch (System.ArgumentException)
            {
                return null;
            }
        }

        private static Encoding Utf8(byte[] bytes)
        {
            try
            {
                new UTF8Encoding(false, true).GetString(bytes);
                return new UTF8Encoding(false);
            }
            catch (DecoderFallbackException)
            {
                return null;
            }
        }
    }
}
