// Stand-in for the Author-it file type's parser settings: the generic ones, with its default rules.
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings
{
    public class AuthorItParserSettings : XmlParserSettings
    {
        public AuthorItParserSettings()
        {
            TranslateRules.Add(new XmlParserTranslateRule("//Topic", "yes", "yes", new XmlContextProperties()));
            TranslateRules.Add(new XmlParserTranslateRule("//Object/Name", "no", "yes", new XmlContextProperties()));
        }
    }
}
