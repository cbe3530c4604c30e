/*
 * Declares a disposable view model for a project's confirmation statistics, shown both as a pie
 * chart series and as a table of statistic models. It also offers language selection items and a
 * message for partial statistics. The selected language, display format, display unit and their
 * combo indexes are read-only here. Project is the only member with a setter, so it is the one
 * input a consumer assigns. Everything else is exposed for the view to read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Statistics;
using MideLix.ProjectManagement.UI.Model.Chart;
using MideLix.ProjectManagement.UI.Model.Statistics;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IConfirmationStatisticsViewModel : IDisposable
    {
        string ChartColors { get; }
        IList<string> ChartDiplayUnits { get; }
        ObservableCollection<DataItem> ChartSeries { get; }

        ObservableCollection<ConfirmationStatisticModel> ConfirmationStatisticModels { get; }
        bool IsLanguageSelectionEnabled { get; }
        bool IsPartialStatisticsMessageVisible { get; }
        bool IsSupportedProject { get; }
        bool IsConfirmationStatisticsExpanded { get; }
        ObservableCollection<LanguageItem> LanguageSelectionItems { get; }
        string PartialStatisticsMessage { get; }
        IProject Project { get; set; }

        DisplayFormat SelectedDisplayFormat { get; }
        DisplayUnit SelectedDisplayUnit { get; }
        int SelectedIndexChartDisplayUnit { get; }
        int SelectedIndexDisplayFormat { get; }
        LanguageItem SelectedLanguage { get; }

        IConfirmationStatistics Statistics { get; }
        IList<string> TableDisplayFormats { get; }
        IList<ITranslatableFile> TranslatableFiles { get; }
        string TableName { get; }
    }
}
