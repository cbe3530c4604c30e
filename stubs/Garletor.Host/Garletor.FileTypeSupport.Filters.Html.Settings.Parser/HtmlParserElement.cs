// Stand-in for the HTML filter's parser rule of an element: the element it matches, how its tag is treated
// (structure or inline, by segmentation hint), whether its content is translated, its context and formatting, and
// its translatable attributes.
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser.Conditions;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.Parser
{
    public class HtmlParserElement
    {
        public string Name { get; set; }

        public ConditionExpression ConditionExpression { get; set; } = new ConditionExpression();

        public ContentProtection ContentProtection { get; set; } = ContentProtection.Inherit;

        public RuleTagType TagType { get; set; } = RuleTagType.OpenTag;

        public HtmlContextInformationProperties ContextInfo { get; set; } = new HtmlContextInformationProperties();

        public FormattingGroupSettings Formatting { get; set; } = new FormattingGroupSettings();

        public string WhitespaceHandling { get; set; } = string.Empty;

        public SegmentationHint SegmentationHint { get; set; } = SegmentationHint.Exclude;

        public bool CanHide { get; set; }

        public ComplexObservableList<HtmlParserAttribute> Attributes { get; set; } = new ComplexObservableList<HtmlParserAttribute>();
    }
}
