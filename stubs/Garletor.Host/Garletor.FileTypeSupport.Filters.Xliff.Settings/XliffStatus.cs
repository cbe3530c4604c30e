// Stand-in for the XLIFF 1.2 target states (state attribute values, with '-' written as '_').
namespace Garletor.FileTypeSupport.Filters.Xliff.Settings
{
    public enum XliffStatus
    {
        final,
        needs_adaptation,
        needs_l10n,
        needs_review_adaptation,
        needs_review_l10n,
        needs_review_translation,
        needs_translation,
        new_,
        signed_off,
        translated
    }
}
