// Stand-in for the AEM Sites file type's parser settings: the generic ones, with its default rules.
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings
{
    public class AemSitesParserSettings : XmlParserSettings
    {
        public AemSitesParserSettings()
        {
            TranslateRules.Add(new XmlParserTranslateRule("//jcr:root", "yes", "yes", new XmlContextProperties()));
        }
    }
}
