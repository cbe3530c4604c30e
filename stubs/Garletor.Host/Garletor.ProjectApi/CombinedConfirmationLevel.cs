// Stand-in for the studio platform's overall confirmation level of a file.
namespace Garletor.ProjectApi
{
    public enum CombinedConfirmationLevel
    {
        Unspecified,
        Draft,
        Translated,
        RejectedTranslation,
        ApprovedTranslation,
        RejectedSignOff,
        ApprovedSignOff,
        Mixed
    }
}
