// Stand-in for the studio platform's translatable project file.
namespace Garletor.ProjectApi
{
    public interface ITranslatableFile : ILocalizableFile
    {
        TaskFileType TaskFileType { get; }
        bool HasTargetLanguageFiles { get; }
        IMergedTranslatableFile MergedFile { get; }
        IAnalysisStatistics AnalysisStatistics { get; }
        IConfirmationStatistics ConfirmationStatistics { get; }
    }
}
