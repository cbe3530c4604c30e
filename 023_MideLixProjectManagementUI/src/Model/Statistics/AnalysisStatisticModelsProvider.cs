/*
 * Turns one set of analysis statistics into table rows of text, displayed value and slice colour.
 * Each row's count is read in the chosen display unit and formatted against the count of
 * total.Total. Percentages are therefore shares of that separate total, not of the row's own
 * statistic, and passing the same object twice makes the Total row read 100%.
 * CreateCompoundAnalysisStatistics merges several statistics into one that can feed the same
 * method.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Statistics;
using MideLix.ProjectManagement.UI.Interfaces;
using CommonStrings = Garletor.TranslationStudio.Common.StringResources;

namespace MideLix.ProjectManagement.UI.Model.Statistics
{
    /// <summary>
    /// Builds the rows of the analysis statistics table, in the order the comparison grid reads them: locked, perfect
    /// match, repetitions, context match, exact match, the fuzzy bands from high to low, new, total.
    /// </summary>
    public class AnalysisStatisticModelsProvider : IAnalysisStatisticModelsProvider
    {
        public IAnalysisStatistics CreateCompoundAnalysisStatistics(IList<IAnalysisStatistics> analysisStatistics)
        {
            return new CompoundAnalysisStatistics(analysisStatistics);
        }

        public List<AnalysisStatisticModel> GetAnalysisStatisticModels(IAnalysisStatistics statistic, IAnalysisStatistics total, DisplayUnit displayUnit, DisplayFormat displayFormat)
        {
            var totalCount = StatisticsFormat.Count(total.Total, displayUnit);
            var rows = new List<(string Text, ICountData Data, string Color)>
            {
                (CommonStrings.AnalysisStatisticsTableControl_Locked, statistic.Locked, "#7F7F7F"),
                (CommonStrings.AnalysisStatisticsTableControl_PerfectMatch, statistic.Perfect, "#2E75B6"),
                (CommonStrings.AnalysisStatisticsTableControl_Repetitions, statistic.Repetitions, "#9DC3E6"),
                (CommonStrings.AnalysisStatisticsTableControl_ContextMatch, statistic.InContextExact, "#548235"),
                (CommonStrings.AnalysisStatisticsTableControl_Exact, statistic.Exact, "#70AD47")
            };
            var bandColors = new[] { "#A9D18E", "#C5E0B4", "#FFD966", "#F4B183" };
            // Bands are sorted by maximum, highest first, and coloured by position, wrapping after
            // four. For example, bands 75-84, 95-99 and 85-94 give the rows 95% - 99%, 85% - 94%
            // and 75% - 84%. A fifth band would reuse the first band colour.
            rows.AddRange(statistic.Fuzzy.OrderByDescending(b => b.MaximumMatchValue).Select((band, i) =>
                (string.Format(CultureInfo.CurrentCulture, "{0}% - {1}%", band.MinimumMatchValue, band.MaximumMatchValue), band.Counts, bandColors[i % bandColors.Length])));
            rows.Add((CommonStrings.AnalysisStatisticsTableControl_New, statistic.New, "#C00000"));

            var models = rows.Select(row => new AnalysisStatisticModel
            {
                AnalysisText = row.Text,
                Value = StatisticsFormat.Format(StatisticsFormat.Count(row.Data, displayUnit), totalCount, displayFormat),
                Color = row.Color
            }).ToList();
            // The Total row is added apart from the category list, so it is always last and
            // flagged IsTotal. Its value is statistic.Total set against the same totalCount.
            models.Add(new AnalysisStatisticModel
            {
                AnalysisText = CommonStrings.AnalysisStatisticsTableControl_Total,
                Value = StatisticsFormat.Format(StatisticsFormat.Count(statistic.Total, displayUnit), totalCount, displayFormat),
                Color = "#000000",
                IsTotal = true
            });
            return models;
        }
    }
}
