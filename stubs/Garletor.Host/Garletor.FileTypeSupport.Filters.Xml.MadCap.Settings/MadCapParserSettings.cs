// Stand-in for the MadCap Flare file type's parser settings: the generic ones, with its default rules.
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.MadCap.Settings
{
    public class MadCapParserSettings : XmlParserSettings
    {
        public MadCapParserSettings()
        {
            TranslateRules.Add(new XmlParserTranslateRule("//html", "yes", "yes", new XmlContextProperties()));
            TranslateRules.Add(new XmlParserTranslateRule("//head", "no", "yes", new XmlContextProperties()));
            WithinTextRules.Add(new XmlParserWithinTextRule("//b", "yes", "yes", new XmlContextProperties()));
            WithinTextRules.Add(new XmlParserWithinTextRule("//i", "yes", "yes", new XmlContextProperties()));
        }
    }
}
