// Stand-in for the studio platform's factory of file grid rows for a kind of project.
using Garletor.Core.Globalization;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Common
{
    public interface IFileDataGridItemFactory
    {
        Language Language { get; set; }

        IProjectFileDataGridItemModel CreateFileListItem(IProjectFile projectFile);

        bool IsForProject(IProject project);
    }
}
