// Stand-in for the studio platform's merge states of a file.
namespace Garletor.ProjectApi
{
    public enum MergeState
    {
        NotMerged,
        Merged,
        Split
    }
}
