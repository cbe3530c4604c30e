using System;
using System.Collections.ObjectModel;
using MideLix.ProjectManagement.UI.ViewModel.ManagerFolderStructure;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    /// <summary>
    /// Folder tree of the selected project's source files; selecting a folder narrows the file lists to it.
    /// </summary>
    public interface IFolderStructureViewModel : IDisposable
    {
        ObservableCollection<FolderItemModel> Folders { get; }
        FolderItemModel SelectedFolder { get; set; }
        bool IsFolderStructureExpanded { get; set; }
    }
}
