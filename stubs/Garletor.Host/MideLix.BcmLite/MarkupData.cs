// Stand-in for the lightweight bilingual content model (BCM-Lite) that the editor's AI companion exchanges: an item
// of content and the container that holds it.
namespace MideLix.BcmLite
{
    public abstract class MarkupData
    {
        public MarkupDataContainer Parent { get; internal set; }
    }
}
