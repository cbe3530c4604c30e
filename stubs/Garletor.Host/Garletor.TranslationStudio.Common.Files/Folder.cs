// Stand-in for the studio's folder of a project's file tree.
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files
{
    public class Folder
    {
        private readonly List<Folder> _folders = new List<Folder>();
        private readonly List<IProjectFile> _files = new List<IProjectFile>();

        public Folder(string name, string fullPath, Folder parent)
        {
            Name = name;
            FullPath = fullPath;
            Parent = parent;
        }

        public string Name { get; }

        /// <summary>The folder's path in the project, ending in a backslash ("" for the root).</summary>
        public string FullPath { get; }

        public Folder Parent { get; }

        public List<Folder> GetFolders() => new List<Folder>(_folders);

        public List<IProjectFile> GetFiles() => GetFiles(false);

        public List<IProjectFile> GetFiles(bool includeSubFolders) =>
            includeSubFolders ? _files.Concat(_folders.SelectMany(f => f.GetFiles(true))).ToList() : new List<IProjectFile>(_files);

        internal Folder GetOrAddFolder(string name)
        {
            var folder = _folders.FirstOrDefault(f => f.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (folder == null)
            {
                folder = new Folder(name, FullPath + name + "\\", this);
                _folders.Add(folder);
            }
            return folder;
        }

        internal void AddFile(IProjectFile file) => _files.Add(file);
    }
}
