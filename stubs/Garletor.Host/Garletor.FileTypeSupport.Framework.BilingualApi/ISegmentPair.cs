// Stand-in for the bilingual API: a document's source segment, its target segment and their state.
namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    public interface ISegmentPair
    {
        ISegment Source { get; }

        ISegment Target { get; }

        ISegmentPairProperties Properties { get; }
    }
}
