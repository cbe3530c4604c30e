// Stand-in for the XML filter's parser rule: the nodes an XPath selects, whether the rule is active ("yes"/"no"),
// the context, length limits, tag formatting, whitespace handling and the SID and comment XPaths of those nodes.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public abstract class XmlParserRule
    {
        protected XmlParserRule()
        {
        }

        protected XmlParserRule(string xPathSelector, string isActive, XmlContextProperties xmlContextProperties)
        {
            XPathSelector = xPathSelector;
            IsActive = isActive;
            XmlContextProperties = xmlContextProperties ?? new XmlContextProperties();
        }

        public string XPathSelector { get; set; }

        public string IsActive { get; set; } = "yes";

        public XmlContextProperties XmlContextProperties { get; set; } = new XmlContextProperties();

        public FormattingGroupSettings TagPairFormattingSettings { get; set; }

        public XmlAdvancedTagProperties AdvancedTagProperties { get; set; }

        public string WhitespaceSetting { get; set; } = "InheritFromParent";

        public string SidXPath { get; set; }

        public string CommentXPath { get; set; }
    }
}
