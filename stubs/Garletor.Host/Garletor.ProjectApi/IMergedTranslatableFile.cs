// Stand-in for the studio platform's merged file.
namespace Garletor.ProjectApi
{
    public interface IMergedTranslatableFile : ITranslatableFile
    {
        MergeState MergeState { get; }
    }
}
