// Stand-in for BCM-Lite: content locked against editing.
namespace MideLix.BcmLite
{
    public class LockedContentContainer : MarkupDataContainer
    {
    }
}
