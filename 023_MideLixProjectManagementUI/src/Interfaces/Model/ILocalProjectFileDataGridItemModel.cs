/*
 * Declares a data grid item for a local project file that adds its size as a long.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;

namespace MideLix.ProjectManagement.UI.Interfaces.Model
{
    public interface ILocalProjectFileDataGridItemModel : IProjectFileDataGridItemModel
    {
        long Size { get; }
    }
}
