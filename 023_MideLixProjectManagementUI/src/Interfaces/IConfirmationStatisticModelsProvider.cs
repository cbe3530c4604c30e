/*
 * Declares merging several confirmation statistics into one compound statistic, and turning a
 * statistic into display models in a chosen format.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Statistics;
using MideLix.ProjectManagement.UI.Model.Statistics;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IConfirmationStatisticModelsProvider
    {
        IConfirmationStatistics CreateCompoundStatistics(IList<IConfirmationStatistics> statistics);

        List<ConfirmationStatisticModel> GetConfirmationStatisticModels(IConfirmationStatistics confirmationStatistics, DisplayFormat displayFormat);
    }
}
