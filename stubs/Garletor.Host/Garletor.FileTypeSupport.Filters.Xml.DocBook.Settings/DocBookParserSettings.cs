// Stand-in for the DocBook file type's parser settings: the generic ones, with its default rules.
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.DocBook.Settings
{
    public class DocBookParserSettings : XmlParserSettings
    {
        public DocBookParserSettings()
        {
            TranslateRules.Add(new XmlParserTranslateRule("//book", "yes", "yes", new XmlContextProperties()));
            TranslateRules.Add(new XmlParserTranslateRule("//programlisting", "no", "yes", new XmlContextProperties()));
            WithinTextRules.Add(new XmlParserWithinTextRule("//emphasis", "yes", "yes", new XmlContextProperties()));
            WithinTextRules.Add(new XmlParserWithinTextRule("//link", "yes", "yes", new XmlContextProperties()));
        }
    }
}
