/*
 * Declares a builder that creates the reports view model for one project.
 */
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Interfaces.Reports;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers
{
    public interface IReportsViewModelBuilder
    {
        IReportsViewModel GetReportsViewModel(IProject project);
    }
}
