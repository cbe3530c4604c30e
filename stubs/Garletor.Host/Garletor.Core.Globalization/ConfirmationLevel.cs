// Stand-in for the studio platform's confirmation levels of a segment.
namespace Garletor.Core.Globalization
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
