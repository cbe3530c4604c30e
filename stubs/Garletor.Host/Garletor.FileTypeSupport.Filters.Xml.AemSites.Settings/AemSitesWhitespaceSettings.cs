// Stand-in for the AEM Sites file type's whitespace settings: the generic ones.
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings
{
    public class AemSitesWhitespaceSettings : XmlWhitespaceHandlingSettings
    {
    }
}
