// Stand-in for the Java properties filter's common settings: line continuations, escapes and the byte order mark, with their defaults.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.JavaResource
{
    public class CommonSettings : FileTypeSettingsBase
    {
        public bool PreserveLineContinuation { get; set; } = true;

        public bool IsConvertToTag { get; set; } = true;

        public bool IsConvertToSoftLineBreak { get; set; }

        public bool ConvertEscapedCharsToTag { get; set; } = true;

        public bool ConvertEscapedUnicode { get; set; } = true;

        public WriteUtf8BomType WriteUtf8Bom { get; set; } = WriteUtf8BomType.Preserve;
    }
}
