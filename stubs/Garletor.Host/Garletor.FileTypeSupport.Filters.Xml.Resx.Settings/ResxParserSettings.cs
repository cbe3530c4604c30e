// Stand-in for the RESX file type's parser settings: the generic ones, with its default rules.
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Resx.Settings
{
    public class ResxParserSettings : XmlParserSettings
    {
        public ResxParserSettings()
        {
            TranslateRules.Add(new XmlParserTranslateRule("/root", "no", "yes", new XmlContextProperties()));
            TranslateRules.Add(new XmlParserTranslateRule("/root/data/value", "yes", "yes", new XmlContextProperties()));
            TranslateRules.Add(new XmlParserTranslateRule("/root/data/comment", "no", "yes", new XmlContextProperties()));
        }
    }
}
