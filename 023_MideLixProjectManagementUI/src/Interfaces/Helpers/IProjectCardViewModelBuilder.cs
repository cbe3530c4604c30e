/*
 * Declares a builder that creates the card view model for one project.
 */
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers
{
    public interface IProjectCardViewModelBuilder
    {
        IProjectCardViewModel GetProjectCardViewModel(IProject project);
    }
}
