/*
 * Declares a builder that creates the detail view model for one project.
 */
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers
{
    public interface IProjectDetailViewModelBuilder
    {
        IProjectDetailViewModel GetProjectDetailViewModel(IProject project);
    }
}
