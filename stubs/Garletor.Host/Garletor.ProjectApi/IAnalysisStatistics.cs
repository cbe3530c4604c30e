// Stand-in for the studio platform's analysis statistics (counts per match category).
namespace Garletor.ProjectApi
{
    public interface IAnalysisStatistics
    {
        ICountData Locked { get; }
        ICountData Perfect { get; }
        ICountData Repetitions { get; }
        ICountData InContextExact { get; }
        ICountData Exact { get; }
        IAnalysisBand[] Fuzzy { get; }
        ICountData New { get; }
        ICountData Total { get; }
    }
}
