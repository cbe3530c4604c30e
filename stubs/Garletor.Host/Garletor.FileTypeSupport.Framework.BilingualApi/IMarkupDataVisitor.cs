// Stand-in for the bilingual API: visits a segment's content item by item.
namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    public interface IMarkupDataVisitor
    {
        void VisitSegment(ISegment segment);

        void VisitText(IText text);

        void VisitTagPair(ITagPair tagPair);

        void VisitPlaceholderTag(IPlaceholderTag tag);

        void VisitLockedContent(ILockedContent lockedContent);
    }
}
