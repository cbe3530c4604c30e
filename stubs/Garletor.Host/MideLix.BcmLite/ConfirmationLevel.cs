// Stand-in for BCM-Lite: the confirmation level of a segment.
namespace MideLix.BcmLite
{
    public enum ConfirmationLevel
    {
        Unspecified,
        Draft,
        Translated,
        RejectedTranslation,
        ApprovedTranslation,
        RejectedSignOff,
        ApprovedSignOff
    }
}
