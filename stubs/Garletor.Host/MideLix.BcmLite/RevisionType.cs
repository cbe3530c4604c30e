// Stand-in for BCM-Lite: the kind of a tracked change.
namespace MideLix.BcmLite
{
    public enum RevisionType
    {
        Insert,
        Delete
    }
}
