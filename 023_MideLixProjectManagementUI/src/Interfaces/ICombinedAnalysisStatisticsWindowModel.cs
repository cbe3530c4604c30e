/*
 * Describes the model of a window that shows analysis statistics for several entries, each keyed
 * by a string and bitmap pair. InitializeData receives that dictionary with the display unit,
 * format and file count, and the other members expose the data, headers and captions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Statistics;
using MideLix.ProjectManagement.UI.Model.Statistics;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface ICombinedAnalysisStatisticsWindowModel
    {
        ObservableCollection<AnalysisData> AnalysisData { get; }

        ObservableCollection<string> PercentRangeHeaders { get; }

        string Title { get; }

        string FileCountCaption { get; set; }

        string FirstColumnName { get; set; }

        void InitializeData(
            Dictionary<Tuple<string, Bitmap>, IAnalysisStatistics> dataDictionary,
            DisplayUnit displayUnit,
            DisplayFormat displayFormat,
            int fileCount);
    }
}
