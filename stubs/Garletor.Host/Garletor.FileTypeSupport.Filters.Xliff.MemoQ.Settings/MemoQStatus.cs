// Stand-in for the segment states of memoQ XLIFF files.
namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Settings
{
    public enum MemoQStatus
    {
        NotStarted,
        PreTranslated,
        PartiallyEdited,
        ManuallyConfirmed,
        Reviewer1Confirmed,
        Reviewer2Confirmed,
        Rejected
    }
}
