// Stand-in for the bilingual API's item factory: creates segment pairs and the items of their content.
namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    public class DocumentItemFactory
    {
        public ISegment CreateSegment() => new SegmentContent();

        public IText CreateText(string text) => new TextItem { Text = text };

        public ITagPair CreateTagPair(string tagId, string startTagContent, string endTagContent) =>
            new TagPairItem { TagId = tagId, StartTagContent = startTagContent, EndTagContent = endTagContent };

        public IPlaceholderTag CreatePlaceholderTag(string tagId, string tagContent, string textEquivalent) =>
            new PlaceholderTagItem { TagId = tagId, TagContent = tagContent, TextEquivalent = textEquivalent };

        public ILockedContent CreateLockedContent() => new LockedContentItem();

        /// <summary>A pair of the two segments (target may be null), unlocked, unspecified, with an empty origin.</summary>
        public ISegmentPair CreateSegmentPair(ISegment source, ISegment target)
        {
            var pair = new SegmentPairItem { Source = source, Target = target };
            pair.TranslationOrigin = pair;
            return pair;
        }
    }
}
