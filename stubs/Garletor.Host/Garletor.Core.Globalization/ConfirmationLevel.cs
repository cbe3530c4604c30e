// Stand-in for the studio platform's confirmation level of a translated segment.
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
