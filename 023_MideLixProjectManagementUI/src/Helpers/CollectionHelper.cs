/*
 * Reads and writes the project-file sort column and direction kept in a user settings group, and
 * applies them to the WPF default views of project file lists. SortCollection builds a fresh
 * CustomFileComparer from the current settings on each call, so a SaveSortOption call changes the
 * order of a list only when that list is sorted again.
 */
using System.ComponentModel;
using System.Windows.Data;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.WPFTools.Collections;
using Garletor.TranslationStudio.Api.Common;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Settings;
using System.Diagnostics.CodeAnalysis;

namespace MideLix.ProjectManagement.UI.Helpers
{
    /// <inheritdoc />
    [ExcludeFromCodeCoverage]
    public class CollectionHelper : ICollectionHelper
    {
        private readonly IUserSettingsService _userSettings;
        private readonly ILoggerFactory _loggerFactory;

        /// <summary>
        /// Contructor for dependency injection
        /// </summary>
        /// <param name="userSettings"></param>
        /// <param name="loggerFactory"></param>
        public CollectionHelper(IUserSettingsService userSettings, ILoggerFactory loggerFactory)
        {
            _userSettings = userSettings;
            _loggerFactory = loggerFactory;
        }

        /// <inheritdoc />
        public void ApplySortingSettings(ObservableImmutableList<IProjectFileDataGridItemModel> projectTargetFiles, ObservableImmutableList<IProjectFileDataGridItemModel> projectSourceFiles)
        {
            SortCollection(projectTargetFiles);
            SortCollection(projectSourceFiles);
        }

        /// <inheritdoc />
        public void SortCollection(ObservableImmutableList<IProjectFileDataGridItemModel> projectFiles)
        {
            // The default view is shared by every control bound directly to the same list, so
            // setting its sort here reorders those grids too.
            var view = (ListCollectionView)CollectionViewSource.GetDefaultView(projectFiles);
            var settings = _userSettings.UserSettings.GetSettingsGroup<ProjectFilesSortOrderSettings>();
            
            // A new comparer is built per call because it captures the list and the sort
            // description when it is constructed. Assigning CustomSort makes the view use this
            // comparer instead of any SortDescriptions.
            view.CustomSort = new CustomFileComparer(projectFiles, new SortDescription(settings.ColumnNameOption, settings.SortingDirectionOption), _loggerFactory.CreateLogger<CollectionHelper>());
            // Refresh makes the view re-sort now with the new comparer.
            view.Refresh();
        }

        /// <inheritdoc />
        public string GetColumnName()
        {
            var settings = _userSettings.UserSettings.GetSettingsGroup<ProjectFilesSortOrderSettings>();
            return settings.ColumnNameOption;
        }

        /// <inheritdoc />
        public System.ComponentModel.ListSortDirection GetSortDirection()
        {
            var settings = _userSettings.UserSettings.GetSettingsGroup<ProjectFilesSortOrderSettings>();
            return settings.SortingDirectionOption;
        }

        /// <inheritdoc />
        public void SaveSortOption(string columnName, System.ComponentModel.ListSortDirection sortDirection)
        {
            var settings = _userSettings.UserSettings.GetSettingsGroup<ProjectFilesSortOrderSettings>();
            // Only the settings object held by the service changes here. SortCollection,
            // GetColumnName and GetSortDirection read these values back on their next call.
            settings.ColumnNameOption = columnName;
            settings.SortingDirectionOption = sortDirection;
        }
    }
}
