// Stand-in for the studio's file grid rows of the studio's own project kinds.
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Common
{
    public class FileDataGridItemFactory : IFileDataGridItemFactory
    {
        private readonly IFileDataGridItemBitmapProvider _bitmapProvider;

        public FileDataGridItemFactory(IFileDataGridItemBitmapProvider bitmapProvider)
        {
            _bitmapProvider = bitmapProvider;
        }

        public Language Language { get; set; } = new Language();

        public IProjectFileDataGridItemModel CreateFileListItem(IProjectFile projectFile) =>
            new ProjectFileDataGridItemModel(projectFile, Language, _bitmapProvider, this);

        public bool IsForProject(IProject project) => project.ProjectType != ProjectType.Local;
    }
}
