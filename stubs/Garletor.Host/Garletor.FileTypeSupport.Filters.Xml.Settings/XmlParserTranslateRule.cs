// Stand-in for the XML filter's structure rule: whether the selected nodes are translated ("yes", "no", "inherit").
namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public class XmlParserTranslateRule : XmlParserRule
    {
        private XmlParserTranslateRule()
        {
        }

        public XmlParserTranslateRule(string xPathSelector, string translate, string isActive, XmlContextProperties xmlContextProperties)
            : base(xPathSelector, isActive, xmlContextProperties)
        {
            Translate = translate;
        }

        public string Translate { get; set; } = "inherit";
    }
}
