// Stand-in for the studio's folder tree service of the add files control.
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.AddFilesControl
{
    public class ProjectFolderService : IProjectFolderService
    {
        private readonly IFileDataController _controller;

        public ProjectFolderService(IFileDataController controller, IEventAggregator eventAggregator)
        {
            _controller = controller;
        }

        public List<ProjectFolder> CreateProjectFolders()
        {
            var root = _controller.FileData.GetRootFolders()[0];
            var directory = new ProjectDirectory { Name = _controller.Project.Name, Folder = root, IsRoot = true, IsExpanded = true, IsSelected = true };
            Add(directory);
            return new List<ProjectFolder> { directory };
        }

        public bool ShouldRefreshProjectFolders(IEnumerable<ProjectFolder> projectFolders, Folder rootFolder) =>
            projectFolders.FirstOrDefault()?.Folder != rootFolder;

        private static void Add(ProjectDirectory directory)
        {
            foreach (var folder in directory.Folder.GetFolders())
            {
                var child = new ProjectDirectory { Name = folder.Name, Folder = folder, Parent = directory };
                directory.AddDirectoryItem(child);
                Add(child);
            }
        }
    }
}
