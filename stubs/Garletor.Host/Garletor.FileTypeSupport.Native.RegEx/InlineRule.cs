// Stand-in for the regex filter's inline rule: the opening (and for a tag pair the closing) pattern of an inline tag,
// with the tag's properties and formatting; its patterns are checked as .NET regular expressions.
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.RegEx
{
    public class InlineRule : Rule
    {
        public string OpeningDef { get; set; } = string.Empty;

        public string ClosingDef { get; set; } = string.Empty;

        public bool IsContentTranslatable { get; set; } = true;

        public bool IgnoreCase { get; set; }

        public bool IsSoftBreak { get; set; }

        public bool IsWordStop { get; set; }

        public bool CanHide { get; set; }

        public string TextEquivalent { get; set; }

        public SegmentationHint PlaceholderBehavior { get; set; } = SegmentationHint.MayExclude;

        public FormattingGroupSettings FormattingGroupSettings { get; set; }

        /// <summary>Throws an ArgumentException when the opening pattern is no valid regular expression.</summary>
        public void ValidateSource() => new Regex(OpeningDef);

        /// <summary>Throws an ArgumentException when the closing pattern is no valid regular expression.</summary>
        public void ValidateTarget() => new Regex(ClosingDef);
    }
}
