using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationStudio.Common.Files;

namespace MideLix.ProjectManagement.UI.ViewModel.ManagerFolderStructure
{
    /// <summary>
    /// A node of the folder tree: a project folder and its sub-folders. Selecting it in the tree selects it in the
    /// folder structure.
    /// </summary>
    public class FolderItemModel
    {
        private readonly Action<FolderItemModel> _onSelected;
        private bool _isSelected;

        public FolderItemModel(Folder folder, string name, Action<FolderItemModel> onSelected)
        {
            Folder = folder;
            Name = name;
            _onSelected = onSelected;
            Children = folder.GetFolders().Select(f => new FolderItemModel(f, f.Name, onSelected)).ToList();
        }

        public Folder Folder { get; }

        public string Name { get; }

        public List<FolderItemModel> Children { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                if (value)
                {
                    _onSelected(this);
                }
            }
        }
    }
}
