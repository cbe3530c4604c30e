// Stand-in for an XML file type's writer settings, which a rule import saves at their defaults (no page of this part
// edits them, so they hold no values here).
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public class XmlFileWriterSettings : FileTypeSettingsBase
    {
    }
}
