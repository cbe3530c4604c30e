// Stand-in for the bilingual API's segment: its content items.
namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    internal class SegmentContent : MarkupDataContainer, ISegment
    {
        public void AcceptVisitor(IMarkupDataVisitor visitor) => visitor.VisitSegment(this);

        public object Clone()
        {
            var copy = new SegmentContent();
            CopyTo(copy);
            return copy;
        }
    }
}
