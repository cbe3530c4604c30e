// Stand-in for the regex embedded content processor's match rule: a regular expression for a placeholder, or a pair
// for the start and end tag of a tag pair, with the properties of the tags it makes.
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Processors
{
    public class MatchRule
    {
        /// <summary>The kind of rule (Placeholder, TagPair), or of the tag whose properties are shown (StartTag).</summary>
        public enum TagTypeOption
        {
            Placeholder,
            TagPair,
            StartTag
        }

        public TagTypeOption TagType { get; set; } = TagTypeOption.Placeholder;

        public string StartTagRegexValue { get; set; }

        public string EndTagRegexValue { get; set; }

        public bool IgnoreCase { get; set; }

        public bool ContentTranslatable { get; set; } = true;

        public bool IsSoftBreak { get; set; }

        public bool IsWordStop { get; set; }

        public bool CanHide { get; set; }

        public string TextEquivalent { get; set; }

        public SegmentationHint SegmentationHint { get; set; } = SegmentationHint.MayExclude;
    }
}
