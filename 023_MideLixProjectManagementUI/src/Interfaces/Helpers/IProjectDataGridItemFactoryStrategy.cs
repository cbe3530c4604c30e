/*
 * Declares a strategy that creates a file data grid item factory suited to a given project.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers
{
    public interface IProjectDataGridItemFactoryStrategy
    {
        IFileDataGridItemFactory CreateDataGridItemFactory(IProject project);
    }
}
