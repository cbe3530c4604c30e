/*
 * Declares sorting for project file grid lists: saving a column name and direction, reading them
 * back, and applying them to one list or to the target and source lists together.
 */
using System.ComponentModel;
using Garletor.Desktop.Platform.WPFTools.Collections;
using Garletor.TranslationStudio.Api.Common;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface ICollectionHelper
    {
        void ApplySortingSettings(ObservableImmutableList<IProjectFileDataGridItemModel> projectTargetFiles, ObservableImmutableList<IProjectFileDataGridItemModel> projectSourceFiles);

        string GetColumnName();

        ListSortDirection GetSortDirection();

        void SaveSortOption(string columnName, ListSortDirection sortDirection);

        void SortCollection(ObservableImmutableList<IProjectFileDataGridItemModel> projectFiles);
    }
}
