// Stand-in for an XML file type's whitespace handling: "AlwaysNormalize", "AlwaysPreserve" or
// "NormalizeWithXmlSpaceOverride".
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public class XmlWhitespaceHandlingSettings : FileTypeSettingsBase
    {
        public string WhitespaceSetting { get; set; } = "NormalizeWithXmlSpaceOverride";
    }
}
