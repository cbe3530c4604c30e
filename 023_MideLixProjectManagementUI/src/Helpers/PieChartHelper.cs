/*
 * Turns analysis or confirmation statistics into pie-chart data points, and at the same time
 * builds ChartColors, a space-separated list of colour strings. ChartColors gets one entry for
 * each point whose value is above zero. Each Get...Series call clears ChartColors first, so the
 * property only describes the most recent series and should be read after that call. Totals rows
 * are skipped. Text values are parsed into doubles, a trailing asterisk is tolerated, and anything
 * that can't be parsed counts as zero.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.Common.Statistics;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Model.Chart;
using MideLix.ProjectManagement.UI.Model.Statistics;

namespace MideLix.ProjectManagement.UI.Helpers;

/// <inheritdoc />
public class PieChartHelper : IPieChartHelper
{
    /// <inheritdoc />
    public string ChartColors { get; private set; }

    /// <inheritdoc />
    public List<DataItem> GetAnalysisSeries(ObservableCollection<AnalysisStatisticModel> analysisStatisticModels)
    {
        // Clearing here keeps colours from an earlier call out of the new series.
        ChartColors = "";
        var collection = new List<DataItem>();
        foreach (var analysisStatistic in analysisStatisticModels)
            if (!analysisStatistic.IsTotal)
            {
                var value = GetDoubleValue(analysisStatistic.Value);
                // Zero-valued items are still added, so the series keeps one point per non-total
                // row while ChartColors skips them; for example, values "10", "0" and "5" give
                // three items but only two colours.
                collection.Add(new DataItem { Value = value });
                AddMatchingColorToAnalysis(collection.Last(), analysisStatistic.Color.ToString());
            }

        return collection;
    }

    private void AddMatchingColorToAnalysis(DataItem dataItem, string color)
    {
        // A separator appears only between entries: the first colour is appended on its own and
        // later ones get a leading space, so "A" becomes "A B".
        if (dataItem.Value > 0) ChartColors += string.IsNullOrEmpty(ChartColors) ? color : " " + color;
    }

    /// <inheritdoc />
    public List<DataItem> GetConfirmationSeries(
        ObservableCollection<ConfirmationStatisticModel> confirmationStatisticModels,
        DisplayUnit displayUnit)
    {
        ChartColors = "";
        var collection = new List<DataItem>();
        foreach (var model in confirmationStatisticModels)
            if (!model.IsTotal)
            {
                // The display unit chooses which count of the row feeds the point, and the same
                // unit applies to every row in the call.
                switch (displayUnit)
                {
                    case DisplayUnit.Words:
                    {
                        var value = GetDoubleValue(model.Words);
                        collection.Add(new DataItem { Value = value });
                        break;
                    }
                    case DisplayUnit.Segments:
                    {
                        var value = GetDoubleValue(model.Segments);
                        collection.Add(new DataItem { Value = value });
                        break;
                    }
                    case DisplayUnit.Characters:
                    {
                        var value = GetDoubleValue(model.Characters);
                        collection.Add(new DataItem { Value = value });
                        break;
                    }
                }

                // The colour comes from the row's confirmation level looked up in the fixed colour
                // table, not from a colour stored on the model.
                AddMatchingColorToConfirmationLevel(collection.Last(), model.ConfirmationLevel);
            }

        return collection;
    }

    private void AddMatchingColorToConfirmationLevel(DataItem dataItem, ConfirmationLevel confirmationLevel)
    {
        if (dataItem.Value > 0) AddMatchingColor(confirmationLevel);
    }

    /// <summary>
    /// Each branch appends its level's table colour using the same leading-space rule; Unspecified
    /// and any level not listed share the Unspecified colour.
    /// </summary>
    private void AddMatchingColor(ConfirmationLevel confirmationLevel)
    {
        switch (confirmationLevel)
        {
            case ConfirmationLevel.Draft:
                ChartColors += string.IsNullOrEmpty(ChartColors)
                    ? DefaultMediaColorTable.Draft.ToString()
                    : $" {DefaultMediaColorTable.Draft}";
                return;
            case ConfirmationLevel.Translated:
                ChartColors += string.IsNullOrEmpty(ChartColors)
                    ? DefaultMediaColorTable.Translated.ToString()
                    : $" {DefaultMediaColorTable.Translated}";
                return;
            case ConfirmationLevel.RejectedTranslation:
                ChartColors += string.IsNullOrEmpty(ChartColors)
                    ? DefaultMediaColorTable.RejectedTranslation.ToString()
                    : $" {DefaultMediaColorTable.RejectedTranslation}";
                return;
            case ConfirmationLevel.ApprovedTranslation:
                ChartColors += string.IsNullOrEmpty(ChartColors)
                    ? DefaultMediaColorTable.ApprovedTranslation.ToString()
                    : $" {DefaultMediaColorTable.ApprovedTranslation}";
                return;
            case ConfirmationLevel.RejectedSignOff:
                ChartColors += string.IsNullOrEmpty(ChartColors)
                    ? DefaultMediaColorTable.RejectedSignOff.ToString()
                    : $" {DefaultMediaColorTable.RejectedSignOff}";
                return;
            case ConfirmationLevel.ApprovedSignOff:
                ChartColors += string.IsNullOrEmpty(ChartColors)
                    ? DefaultMediaColorTable.ApprovedSignOff.ToString()
                    : $" {DefaultMediaColorTable.ApprovedSignOff}";
                return;
            case ConfirmationLevel.Unspecified:
            default:
                ChartColors += string.IsNullOrEmpty(ChartColors)
                    ? DefaultMediaColorTable.Unspecified.ToString()
                    : $" {DefaultMediaColorTable.Unspecified}";
                return;
        }
    }

    private double GetDoubleValue(string data)
    {
        // A plain parse is tried first, using the current culture because no format provider is
        // passed. If that fails, trailing asterisks are stripped, so "12*" yields 12, while null
        // or other text yields 0.
        if (double.TryParse(data, out var result)) return result;

        if (data != null && double.TryParse(data.TrimEnd('*'), out result)) return result;

        return 0;
    }
}
