// Stand-in for the studio's folder tree service of the add files control.
using System.Collections.Generic;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Interfaces
{
    public interface IProjectFolderService
    {
        List<ProjectFolder> CreateProjectFolders();

        bool ShouldRefreshProjectFolders(IEnumerable<ProjectFolder> projectFolders, Folder rootFolder);
    }
}
