// Stand-in for the XHTML file type's parser settings: the generic ones, with its default rules.
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings
{
    public class XhtmlParserSettings : XmlParserSettings
    {
        public XhtmlParserSettings()
        {
            TranslateRules.Add(new XmlParserTranslateRule("//html", "yes", "yes", new XmlContextProperties()));
            TranslateRules.Add(new XmlParserTranslateRule("//script", "no", "yes", new XmlContextProperties()));
            TranslateRules.Add(new XmlParserTranslateRule("//style", "no", "yes", new XmlContextProperties()));
            WithinTextRules.Add(new XmlParserWithinTextRule("//a", "yes", "yes", new XmlContextProperties()));
            WithinTextRules.Add(new XmlParserWithinTextRule("//b", "yes", "yes", new XmlContextProperties()));
            WithinTextRules.Add(new XmlParserWithinTextRule("//i", "yes", "yes", new XmlContextProperties()));
            WithinTextRules.Add(new XmlParserWithinTextRule("//span", "yes", "yes", new XmlContextProperties()));
        }
    }
}
