/*
 * Formats confirmation statistics as table rows of words, segments and characters. The total is
 * not read from the statistics: it is the sum of the seven listed levels, and every row, the total
 * included, is formatted against it column by column.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Statistics;
using MideLix.ProjectManagement.UI.Interfaces;
using CommonStrings = Garletor.TranslationStudio.Common.StringResources;

namespace MideLix.ProjectManagement.UI.Model.Statistics
{
    /// <summary>
    /// Builds the rows of the confirmation statistics table: one per confirmation level, then the total.
    /// </summary>
    public class ConfirmationStatisticModelsProvider : IConfirmationStatisticModelsProvider
    {
        /// <summary>
        /// This sets the table's row order. The two rejected levels have no resource string and
        /// show their enum member name.
        /// </summary>
        private static readonly (ConfirmationLevel Level, string Text)[] Levels =
        {
            (ConfirmationLevel.Unspecified, StringResources.ProjectConfirmationStatistics_NotTranslated),
            (ConfirmationLevel.Draft, StringResources.ProjectConfirmationStatistics_Draft),
            (ConfirmationLevel.Translated, StringResources.ProjectConfirmationStatistics_Translated),
            (ConfirmationLevel.RejectedTranslation, nameof(ConfirmationLevel.RejectedTranslation)),
            (ConfirmationLevel.ApprovedTranslation, StringResources.ProjectConfirmationStatistics_Reviewed),
            (ConfirmationLevel.RejectedSignOff, nameof(ConfirmationLevel.RejectedSignOff)),
            (ConfirmationLevel.ApprovedSignOff, StringResources.ProjectConfirmationStatistics_SignedOff)
        };

        public IConfirmationStatistics CreateCompoundStatistics(IList<IConfirmationStatistics> statistics)
        {
            return new CompoundConfirmationStatistics(statistics);
        }

        public List<ConfirmationStatisticModel> GetConfirmationStatisticModels(IConfirmationStatistics confirmationStatistics, DisplayFormat displayFormat)
        {
            // For example, 30 draft words and 70 translated words with no others give a 100-word
            // total, so in Percentage format Draft reads 30.00% and Total 100.00%.
            var total = new CompoundCountData(Levels.Select(l => confirmationStatistics[l.Level]));
            var models = Levels.Select(l => CreateModel(l.Text, l.Level, confirmationStatistics[l.Level], total, displayFormat)).ToList();
            // The total row carries Unspecified only because a level is required. IsTotal is what
            // sets it apart from the not-translated row, which also has Unspecified.
            var totalModel = CreateModel(CommonStrings.AnalysisStatisticsTableControl_Total, ConfirmationLevel.Unspecified, total, total, displayFormat);
            totalModel.IsTotal = true;
            models.Add(totalModel);
            return models;
        }

        /// <summary>
        /// Each column is formatted against the matching column of total, so a zero total column
        /// shows 0%.
        /// </summary>
        private static ConfirmationStatisticModel CreateModel(string text, ConfirmationLevel level, ICountData data, ICountData total, DisplayFormat format)
        {
            return new ConfirmationStatisticModel
            {
                Text = text,
                ConfirmationLevel = level,
                Words = StatisticsFormat.Format(data.Words, total.Words, format),
                Segments = StatisticsFormat.Format(data.Segments, total.Segments, format),
                Characters = StatisticsFormat.Format(data.Characters, total.Characters, format)
            };
        }
    }
}
