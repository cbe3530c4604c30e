// Stand-in for the HTML filter's whitespace settings: how whitespace in content is treated ("AlwaysPreserve",
// "NormalizeWithXmlSpaceOverride", "AlwaysNormalize") and whether whitespace in tags is normalized.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.Whitespace
{
    public class WhitespaceHandlingSettings : FileTypeSettingsBase
    {
        public string WhitespaceSetting { get; set; } = "NormalizeWithXmlSpaceOverride";

        public bool NormalizeTags { get; set; } = true;
    }
}
