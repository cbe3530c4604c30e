/*
 * Declares a factory that returns the type icon for a project, taking a flag for whether the
 * project has a notification.
 */
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Model.ProjectTypeIcon;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers
{
    public interface IProjectIconFactory
    {
        IProjectTypeIcon GetProjectTypeIcon(IProject project, bool hasNotification);
    }
}
