// Stand-in for the studio platform's analysis statistics of a file or project read from the projects file: its words, all new.
namespace Garletor.ProjectApi.Implementation
{
    public class AnalysisStatistics : IAnalysisStatistics
    {
        private static readonly ICountData None = new CountData(0);

        public AnalysisStatistics(int words)
        {
            New = new CountData(words);
            Total = New;
        }

        public ICountData Locked => None;
        public ICountData Perfect => None;
        public ICountData Repetitions => None;
        public ICountData InContextExact => None;
        public ICountData Exact => None;

        public IAnalysisBand[] Fuzzy { get; } =
        {
            new Band(95, 99), new Band(85, 94), new Band(75, 84), new Band(50, 74)
        };

        public ICountData New { get; }
        public ICountData Total { get; }

        private sealed class Band : IAnalysisBand
        {
            public Band(int minimum, int maximum)
            {
                MinimumMatchValue = minimum;
                MaximumMatchValue = maximum;
            }

            public int MinimumMatchValue { get; }
            public int MaximumMatchValue { get; }
            public ICountData Counts => None;
        }
    }
}
