// Stand-in for the studio's provider of the detail rows of a project and its files.
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Projects;

namespace Garletor.TranslationStudio.Common.Interfaces
{
    public interface IGeneralProjectDetailsProvider
    {
        List<ExpanderItemModel<IProject>> GetProjectDetails();

        List<ExpanderItemModel<IProjectFile>> GetFileDetails();

        List<ExpanderItemModel<IEnumerable<IProjectFile>>> GetMultipleFilesDetails();
    }
}
