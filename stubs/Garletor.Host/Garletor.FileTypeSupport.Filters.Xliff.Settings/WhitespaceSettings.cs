// Stand-in for the XLIFF filter's whitespace settings.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Settings
{
    public class WhitespaceSettings : FileTypeSettingsBase
    {
        public WhitespaceHandling Whitespace { get; set; } = WhitespaceHandling.Normalize;
    }
}
