/*
 * Builds grid row models for the files of local projects, giving each one the shared bitmap
 * provider and this factory.
 */
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using System.ComponentModel.DataAnnotations;
using MideLix.ProjectManagement.UI.Model;

namespace MideLix.ProjectManagement.UI
{
    /// <summary>
    /// Item model factory for local project files
    /// </summary>
    public class LocalProjectFileDataGridItemFactory : IFileDataGridItemFactory
    {
        private readonly IFileDataGridItemBitmapProvider _bitmapProvider;

        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="bitmapProvider"></param>
        public LocalProjectFileDataGridItemFactory(IFileDataGridItemBitmapProvider bitmapProvider)
        {
            // Starts with a default Language so that CreateFileListItem has a value even if
            // callers never set the property.
            Language = new Language();
            _bitmapProvider = bitmapProvider;
        }

        /// <inheritdoc />
        public Language Language { get; set; }

        /// <inheritdoc />
        public IProjectFileDataGridItemModel CreateFileListItem(IProjectFile projectFile)
        {
            // Each model receives the factory's current Language, so reassigning the property
            // affects only rows created afterwards.
            return new LocalProjectFileDataGridItemModel(projectFile, Language, _bitmapProvider, this);
        }

        /// <inheritdoc />
        public bool IsForProject(IProject project) => project.ProjectType == ProjectType.Local;
    }
}
