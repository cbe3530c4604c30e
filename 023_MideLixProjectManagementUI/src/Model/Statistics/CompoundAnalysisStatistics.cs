/*
 * Merges several analysis statistics by building a CompoundCountData for each category, so every
 * property holds fixed sums taken at construction. An empty list gives zero counts and no fuzzy
 * bands.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Model.Statistics
{
    /// <summary>
    /// Analysis statistics summed over several statistics; the fuzzy bands are those of the first one.
    /// </summary>
    internal class CompoundAnalysisStatistics : IAnalysisStatistics
    {
        public CompoundAnalysisStatistics(IList<IAnalysisStatistics> statistics)
        {
            Locked = new CompoundCountData(statistics.Select(s => s.Locked));
            Perfect = new CompoundCountData(statistics.Select(s => s.Perfect));
            Repetitions = new CompoundCountData(statistics.Select(s => s.Repetitions));
            InContextExact = new CompoundCountData(statistics.Select(s => s.InContextExact));
            Exact = new CompoundCountData(statistics.Select(s => s.Exact));
            New = new CompoundCountData(statistics.Select(s => s.New));
            Total = new CompoundCountData(statistics.Select(s => s.Total));
            // Bands are matched by position, not by range: band i takes its limits from the first
            // statistic and sums the i-th band of each one. For example, if the first has three
            // bands and the second two, the third band holds only the first's counts, since the
            // null for the missing band is skipped. Bands beyond the first statistic's count are
            // left out.
            Fuzzy = (statistics.FirstOrDefault()?.Fuzzy ?? new IAnalysisBand[0])
                .Select((band, i) => (IAnalysisBand)new Band(band, new CompoundCountData(statistics.Select(s => s.Fuzzy.Length > i ? s.Fuzzy[i].Counts : null))))
                .ToArray();
        }

        public ICountData Locked { get; }
        public ICountData Perfect { get; }
        public ICountData Repetitions { get; }
        public ICountData InContextExact { get; }
        public ICountData Exact { get; }
        public IAnalysisBand[] Fuzzy { get; }
        public ICountData New { get; }
        public ICountData Total { get; }

        private sealed class Band : IAnalysisBand
        {
            public Band(IAnalysisBand band, ICountData counts)
            {
                MinimumMatchValue = band.MinimumMatchValue;
                MaximumMatchValue = band.MaximumMatchValue;
                Counts = counts;
            }

            public int MinimumMatchValue { get; }
            public int MaximumMatchValue { get; }
            public ICountData Counts { get; }
        }
    }
}
