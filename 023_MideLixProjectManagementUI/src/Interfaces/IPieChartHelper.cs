/*
 * Declares a pie chart helper that turns analysis or confirmation statistic models into chart data
 * items. The confirmation series also takes the display unit, and a ChartColors string is exposed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.TranslationStudio.Common.Statistics;
using MideLix.ProjectManagement.UI.Model.Chart;
using MideLix.ProjectManagement.UI.Model.Statistics;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IPieChartHelper
    {
        string ChartColors { get; }

        List<DataItem> GetAnalysisSeries(ObservableCollection<AnalysisStatisticModel> analysisStatisticModels);
        List<DataItem> GetConfirmationSeries(ObservableCollection<ConfirmationStatisticModel> confirmationStatisticModels, DisplayUnit displayUnit);
    }
}
