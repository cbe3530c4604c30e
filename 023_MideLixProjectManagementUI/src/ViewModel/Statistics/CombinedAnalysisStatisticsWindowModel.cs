/*
 * Builds the rows of a table that compares analysis statistics, with one row per dictionary entry
 * keyed by a display text and a bitmap, plus a closing total row. InitializeData clears and
 * refills the observable collections on each call. The provider first merges all statistics into
 * one compound object. It then turns each entry's statistics, measured against that compound, into
 * an ordered list of models whose positions map to columns. Positions 0 to 4 are fixed categories,
 * a variable run of percent ranges follows, and New and Total are the last two entries.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Statistics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Model.Statistics;

namespace MideLix.ProjectManagement.UI.ViewModel.Statistics
{
    public class CombinedAnalysisStatisticsWindowModel : ICombinedAnalysisStatisticsWindowModel
    {
        /// <summary>
        /// Supplies both the compound statistics and the per-column model lists that the rows are
        /// built from.
        /// </summary>
        private readonly IAnalysisStatisticModelsProvider _analysisStatisticModelsProvider;

        public CombinedAnalysisStatisticsWindowModel(IAnalysisStatisticModelsProvider analysisStatisticModelsProvider)
        {
            _analysisStatisticModelsProvider = analysisStatisticModelsProvider;
            AnalysisData = new ObservableCollection<AnalysisData>();
            PercentRangeHeaders = new ObservableCollection<string>();
        }

        public string Title => StringResources.AnalysisStatisticsComparison_Title;

        public string FileCountCaption { get; set; }

        public string FirstColumnName { get; set; }

        public ObservableCollection<AnalysisData> AnalysisData { get; }

        public ObservableCollection<string> PercentRangeHeaders { get; }

        public void InitializeData(Dictionary<Tuple<string, Bitmap>, IAnalysisStatistics> dataDictionary, DisplayUnit displayUnit, DisplayFormat displayFormat, int fileCount)
        {
            AnalysisData.Clear();
            PercentRangeHeaders.Clear();
            // A fileCount of zero means a project-level view: there is no file caption and the
            // project caption is used for the first column; a value of 3, for example, formats the
            // file-count caption with 3.
            FileCountCaption = fileCount == 0 ? null : string.Format(StringResources.AnalysisStatisticsComparison_FileCount, fileCount);
            FirstColumnName = fileCount == 0 ? StringResources.AnalysisStatistics_Project_MainColumnCaption : StringResources.AnalysisStatistics_Files_MainColumnCaption;

            var analysisStatisticsList = dataDictionary.Select(d => d.Value).ToList();
            var compoundAnalysis = _analysisStatisticModelsProvider.CreateCompoundAnalysisStatistics(analysisStatisticsList);
            var statisticModelList = new List<AnalysisStatisticModel>();
            foreach (var dictionaryItem in dataDictionary)
            {
                // This list is kept after the loop, so the header step below reads the last row's
                // list.
                statisticModelList = _analysisStatisticModelsProvider.GetAnalysisStatisticModels(dictionaryItem.Value, compoundAnalysis, displayUnit, displayFormat);

                // For example, a list of 10 models maps indexes 0 to 4 to the fixed columns, 5 to
                // 7 to percent ranges, 8 to New and 9 to Total.
                var data = new AnalysisData
                {
                    Text = dictionaryItem.Key.Item1,
                    FileTypeImage = dictionaryItem.Key.Item2,
                    Locked = statisticModelList[0].Value,
                    PerfectMatch = statisticModelList[1].Value,
                    Repetitions = statisticModelList[2].Value,
                    ContextMatch = statisticModelList[3].Value,
                    Exact = statisticModelList[4].Value,
                    New = statisticModelList[statisticModelList.Count - 2].Value,
                    Total = statisticModelList[statisticModelList.Count - 1].Value
                };

                // add dynamic percent range columns dynamically
                for (var i = 5; i <= statisticModelList.Count - 3; i++)
                {
                    // Indexes run from 5 up to Count - 3: a count of 10 gives three ranges (5, 6,
                    // 7), and a count of 7 gives none.
                    data.PercentRanges.Add(statisticModelList[i].AnalysisText, statisticModelList[i].Value);
                }

                AnalysisData.Add(data);
            }

            // get statistic type headers
            if (dataDictionary.Count > 0)
            {
                // add dynamic percent range columns dynamically
                for (var i = 5; i <= statisticModelList.Count - 3; i++)
                {
                    // Headers are taken from the last row's model list, so each row's
                    // percent-range columns line up with them only when every list has the same
                    // layout.
                    PercentRangeHeaders.Add(statisticModelList[i].AnalysisText);
                }

                // create total analysis statistics
                statisticModelList = _analysisStatisticModelsProvider.GetAnalysisStatisticModels(compoundAnalysis, compoundAnalysis, displayUnit, displayFormat);

                // set localized text for compund item, here none key is needed to translate
                var total = new AnalysisData
                {
                    Text = Garletor.TranslationStudio.Common.StringResources.AnalysisStatisticsTableControl_Total,
                    Locked = statisticModelList[0].Value,
                    PerfectMatch = statisticModelList[1].Value,
                    Repetitions = statisticModelList[2].Value,
                    ContextMatch = statisticModelList[3].Value,
                    Exact = statisticModelList[4].Value,
                    New = statisticModelList[statisticModelList.Count - 2].Value,
                    Total = statisticModelList[statisticModelList.Count - 1].Value,
                    IsTotal = true
                };

                // add dynamic percent range columns dynamically
                for (var i = 5; i <= statisticModelList.Count - 3; i++)
                {
                    // The total row gets its percent ranges from the compound-versus-compound
                    // list, using the same index layout as the other rows.
                    total.PercentRanges.Add(statisticModelList[i].AnalysisText, statisticModelList[i].Value);
                }

                // The total row is added last so it ends up at the bottom of the table, and
                // IsTotal marks it apart from the per-entry rows.
                AnalysisData.Add(total);
            }
        }
    }
}
