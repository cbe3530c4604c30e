// Stand-in for the studio platform's fuzzy match band of the analysis statistics.
namespace Garletor.ProjectApi
{
    public interface IAnalysisBand
    {
        int MinimumMatchValue { get; }
        int MaximumMatchValue { get; }
        ICountData Counts { get; }
    }
}
