/*
 * Declares a strategy that creates a project details provider factory suited to a given project.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Interfaces;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers
{
    public interface IProjectDetailsProviderFactoryStrategy
    {
        IProjectDetailsProviderFactory CreateProjectDetailsProviderFactory(IProject project);
    }
}
