/*
 * Declares a project attributes view model that is pointed at a project through SetProject.
 */
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces
{
   public interface IProjectAttributesViewModel
    {
        void SetProject(IProject project);
    }
}
