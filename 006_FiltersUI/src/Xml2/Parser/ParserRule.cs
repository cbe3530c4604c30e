/*
 * A row model for the parser rules grid. It holds a rule's stored values as settable properties
 * and works out the grid's display texts from them each time one is read. The namespace usage
 * passed at construction decides whether Rule shows the whole XPath or only its element part.
 * Attribute always comes from splitting the XPath. Translate, TagType, Context and Format map the
 * stored values to resource texts or joined lists.
 */
using System.Drawing;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Filters.UI.Xml2.Parser
{
    /// <summary>
    /// A row of the parser rules grid: one XPath with its translate part (TranslateType) and its within-text part
    /// (RuleTagType "yes"/"no"). The grid columns show Rule (the XPath, or the element name of an element-type rule),
    /// Attribute, Translate, TagType, Context, Format and the notification image.
    /// </summary>
    public class ParserRule
    {
        /// <summary>
        /// Fixed for the row's lifetime; it decides whether Rule splits XPathSelector.
        /// </summary>
        private readonly NamespaceUsage _namespaceUsage;

        public ParserRule(NamespaceUsage namespaceUsage)
        {
            _namespaceUsage = namespaceUsage;
        }

        public string XPathSelector { get; set; }

        public string TranslateType { get; set; }

        public string RuleTagType { get; set; }

        public bool IsActive { get; set; }

        public XmlContextProperties ContextProperties { get; set; }

        public FormattingGroupSettings TagPairFormattingSettings { get; set; }

        public XmlAdvancedTagProperties AdvancedTagProperties { get; set; }

        public string WhitespaceSetting { get; set; }

        public SegmentationHint SegmentationHint { get; set; }

        public bool CanHide { get; set; }

        public string SidXPath { get; set; }

        public string CommentXPath { get; set; }

        /// <summary>The notification of an imported rule (tool tip of its image).</summary>
        public string Message { get; set; }

        public Image InfoImage { get; set; }

        public string Rule
        {
            get
            {
                // Any usage other than Used shows the raw XPath unchanged.
                if (_namespaceUsage != NamespaceUsage.Used)
                {
                    return XPathSelector;
                }
                // Only the element part is kept here; the attribute part is shown through
                // Attribute.
                ElementRuleTypeFormatService.GetComponents(XPathSelector, out var elementName, out _);
                return elementName;
            }
        }

        public string Attribute
        {
            get
            {
                // The XPath is split whatever the namespace usage is.
                ElementRuleTypeFormatService.GetComponents(XPathSelector, out _, out var attributeName);
                return attributeName;
            }
        }

        public string Translate
        {
            get
            {
                // Only the exact lowercase values "yes" and "no" get their own texts. Null,
                // "inherit" or any other value shows the inherit text.
                switch (TranslateType)
                {
                    case "yes": return StringResources.TranslateRuleYes;
                    case "no": return StringResources.TranslateRuleNo;
                    default: return StringResources.TranslateRuleInherit;
                }
            }
        }

        /// <summary>
        /// Only "yes" shows as inline. Null, "no" or any other value shows as structure.
        /// </summary>
        public string TagType => RuleTagType == "yes" ? StringResources.TagTypeInline : StringResources.TagTypeStructure;

        /// <summary>
        /// Null context settings show as empty text. Otherwise the items' display names are joined
        /// with ", ", so items "A" and "B" give "A, B".
        /// </summary>
        public string Context => ContextProperties == null ? string.Empty : string.Join(", ", ContextProperties.Items.Select(item => item.DisplayName));

        /// <summary>
        /// Each formatting item appears as key=value. For example, items Bold/True and Size/10 give
        /// "Bold=True, Size=10".
        /// </summary>
        public string Format => TagPairFormattingSettings == null ? string.Empty
            : string.Join(", ", TagPairFormattingSettings.FormattingItems.Select(item => item.Key + "=" + item.Value));
    }
}
