// Stand-in for the studio's row of a project's file grid.
using System;
using System.IO;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Common
{
    public class ProjectFileDataGridItemModel : IProjectFileDataGridItemModel
    {
        public ProjectFileDataGridItemModel(IProjectFile projectFile, Language language, IFileDataGridItemBitmapProvider bitmapProvider, IFileDataGridItemFactory factory)
        {
            ProjectFile = projectFile;
            Language = language;
            BitmapProvider = bitmapProvider;
            Factory = factory;
        }

        public IProjectFile ProjectFile { get; }

        public Language Language { get; }

        protected IFileDataGridItemBitmapProvider BitmapProvider { get; }

        protected IFileDataGridItemFactory Factory { get; }

        public Guid Id => ProjectFile.Guid;

        public Guid ParentId => Guid.Empty;

        public string Name => ProjectFile.Filename;

        public string PathInProject => Path.GetDirectoryName(ProjectFile.FilenameInProject) ?? string.Empty;

        public string LanguageDisplayName => Language?.DisplayName ?? string.Empty;

        public bool IsItemReadOnly => File.Exists(ProjectFile.LocalFilePath) && new FileInfo(ProjectFile.LocalFilePath).IsReadOnly;
    }
}
