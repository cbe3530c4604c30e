// Stand-in for the XML filter's parser settings: its structure (translate) rules and inline (within text) rules.
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public class XmlParserSettings : FileTypeSettingsBase
    {
        public List<XmlParserTranslateRule> TranslateRules { get; } = new List<XmlParserTranslateRule>();

        public List<XmlParserWithinTextRule> WithinTextRules { get; } = new List<XmlParserWithinTextRule>();
    }
}
