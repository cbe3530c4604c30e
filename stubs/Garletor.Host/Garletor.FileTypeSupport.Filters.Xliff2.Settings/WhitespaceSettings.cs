// Stand-in for the XLIFF 2 filter's whitespace settings.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Settings
{
    public class WhitespaceSettings : FileTypeSettingsBase
    {
        public WhitespaceHandling Whitespace { get; set; } = WhitespaceHandling.NormalizeUnlessPreserveAttribute;
    }
}
