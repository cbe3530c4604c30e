/*
 * Describes the view model behind a project's analysis statistics panel. It covers chart series,
 * colours and display units, table display formats, language pair selection, the statistics and
 * translatable files shown, and a command that opens a comparison. It is disposable.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Statistics;
using MideLix.ProjectManagement.UI.Model.Chart;
using MideLix.ProjectManagement.UI.Model.Statistics;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IAnalysisStatisticsViewModel : IDisposable
    {
        string ChartColors { get; }

        IList<string> ChartDiplayUnits { get; }

        ObservableCollection<DataItem> ChartSeries { get; }

        bool IsLanguageSelectionEnabled { get; }

        bool IsSupportedProject { get; }

        bool IsAnalysisStatisticsExpanded { get; }

        ObservableCollection<LanguagePairItem> LanguagePairItems { get; }

        /// <summary>
        /// One of only two settable members, so the project can be replaced on an existing
        /// instance.
        /// </summary>
        IProject Project { get; set; }

        DisplayFormat SelectedDisplayFormat { get; }

        DisplayUnit SelectedDisplayUnit { get; }

        int SelectedIndexChartDisplayUnit { get; }

        int SelectedIndexDisplayFormat { get; }

        LanguagePairItem SelectedLanguagePairItem { get; }

        IList<string> TableDisplayFormats { get; }

        IAnalysisStatistics Statistics { get; }

        IList<ITranslatableFile> TranslatableFiles { get; }

        bool IsChartVisible { get; }

        ICommand OpenComparisonCommand { get; }

        bool IsComparisonClosed { get; set; }
    }
}
