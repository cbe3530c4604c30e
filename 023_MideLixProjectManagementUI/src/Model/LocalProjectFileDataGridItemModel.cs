/*
 * Extends the project file grid row with the file's role, a localized role label and the file's
 * size, all read from ProjectFile on each access.
 */
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common;
using MideLix.ProjectManagement.UI.Interfaces.Model;

namespace MideLix.ProjectManagement.UI.Model
{
    public class LocalProjectFileDataGridItemModel : ProjectFileDataGridItemModel, ILocalProjectFileDataGridItemModel, IProjectFileDataGridItemModel
    {
        public LocalProjectFileDataGridItemModel(IProjectFile projectFile, Language language,
            IFileDataGridItemBitmapProvider bitmapProvider,
            IFileDataGridItemFactory factory)
            : base(projectFile, language, bitmapProvider, factory)
        {
        }

        public FileRole Role => ProjectFile.FileRole;

        public string RoleString
        {
            get
            {
                // The resource key is built from the enum member name, so a role named X looks up
                // "FileRole.X". If the key is absent, GetString returns null and concatenation
                // treats it as empty.
                string role = StringResources.ResourceManager.GetString("FileRole." + Role);
                // For read-only files, the localized read-only word is placed before the role,
                // separated by one space.
                if (IsItemReadOnly)
                {
                    string readOnly = StringResources.ResourceManager.GetString("FileListControl_FileReadOnly");
                    return readOnly + " " + role;
                }

                return role;
            }
        }

        public long Size => ProjectFile.Size;
    }
}
