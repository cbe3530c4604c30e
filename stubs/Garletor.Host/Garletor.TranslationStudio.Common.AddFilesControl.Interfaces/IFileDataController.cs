// Stand-in for the studio's controller of the add files control.
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Interfaces
{
    public interface IFileDataController
    {
        IProject Project { get; }

        IMessageService MessageService { get; }

        ProjectFileData FileData { get; }

        IReadOnlyCollection<ProjectFile> ProjectFiles { get; set; }

        Folder SelectedFolder { get; set; }

        List<ProjectFile> SelectedProjectFiles { get; }

        void CreateFolder(Folder parentFolder, string folderName);

        bool RemoveFolder(Folder folder);

        void RemoveProjectFiles(List<ProjectFile> projectFiles, bool silentRemove);

        void QuickAddFiles(Dictionary<KeyValuePair<Folder, string>, List<IProjectFile>> filesToAdd, List<Folder> newFolders);

        void OnLoaded();
    }
}
