// Stand-in for the regex filter's common settings: line breaks, byte order mark, encoding and the tag pairing warning, with their defaults.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.RegEx
{
    public class CommonSettings : FileTypeSettingsBase
    {
        public LineBreakHandlingType LineBreakHandling { get; set; } = LineBreakHandlingType.Keep;

        public WriteUtf8BomType WriteUtf8Bom { get; set; } = WriteUtf8BomType.Preserve;

        public bool UseUtf8Encoding { get; set; } = true;

        public bool PairingNotify { get; set; } = true;
    }
}
