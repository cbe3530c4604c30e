// Stand-in for the XML filter's inline rule: whether the selected nodes are tags within text ("yes"/"no"), how the
// segmenter treats them and whether they may be hidden.
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public class XmlParserWithinTextRule : XmlParserRule
    {
        private XmlParserWithinTextRule()
        {
        }

        public XmlParserWithinTextRule(string xPathSelector, string withinText, string isActive, XmlContextProperties xmlContextProperties)
            : base(xPathSelector, isActive, xmlContextProperties)
        {
            WithinText = withinText;
        }

        public string WithinText { get; set; } = "no";

        public SegmentationHint SegmentationHint { get; set; } = SegmentationHint.MayExclude;

        public bool CanHide { get; set; }
    }
}
