// Stand-in for BCM-Lite: content inserted or deleted as a tracked change.
namespace MideLix.BcmLite
{
    public class RevisionContainer : MarkupDataContainer
    {
        public RevisionType RevisionType { get; set; }
    }
}
