/*
 * Declares a builder that creates the notifications view model for one project.
 */
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface INotificationsViewModelBuilder
    {
        INotificationsViewModel BuildNotificationsViewModel(IProject project);
    }
}
