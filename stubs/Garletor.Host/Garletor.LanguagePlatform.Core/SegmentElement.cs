// Stand-in for the language platform's segment element: a text or a tag of a segment.
namespace Garletor.LanguagePlatform.Core
{
    public abstract class SegmentElement
    {
        public abstract SegmentElement Duplicate();
    }
}
