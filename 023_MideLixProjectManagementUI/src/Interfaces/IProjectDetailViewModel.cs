/*
 * Declares the disposable view model for one project's detail pane. It holds source and target
 * files both as collection views and as immutable observable lists, plus search text with its
 * watermark and announcement. It also holds language flag images keyed by string, the expanders
 * and reports child view models, and texts for unsupported or not-downloaded projects. Load is the
 * only method apart from Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.WPFTools.Collections;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using MideLix.ProjectManagement.UI.Interfaces.Reports;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IProjectDetailViewModel : IDisposable
    {
        /// <summary>
        /// Spelled ClearButon, as in IProjectsManagerViewViewModel; implementations must use
        /// exactly this name.
        /// </summary>
        bool ClearButonVisible { get; }
        IExpandersViewModel ExpandersViewModel { get; }
        IReportsViewModel ReportsViewModel { get; }
        DelegateCommand ClearCommand { get; }
        DelegateCommand DisabledCommand { get; }
        string FilesCountText { get; }
        ICollectionView FilesListItemsSource { get; }
        ICollectionView FilesListItemsTarget { get; }
        string FilesOverview { get; }
        bool IsDownloadProjectToViewDetailsVisible { get; }
        bool IsFilesTabEnabled { get; set; }
        bool IsSupportedProject { get; }
        string Name { get; }
        string NotSupportedProjectDescription { get; }
        string NotSupportedProjectSwitchToOldView { get; }
        string NotSupportedProjectTitle { get; }
        string ProjectNotDownloadedText { get; }
        ObservableImmutableList<IProjectFileDataGridItemModel> ProjectSourceFiles { get; }
        string ProjectsView { get; }
        ObservableImmutableList<IProjectFileDataGridItemModel> ProjectTargetFiles { get; }
        string SearchText { get; }
        string SearchResultsAnnouncementText { get; }
        bool IsSettingsTabEnabled { get; set; }
        string SearchWatermarkText { get; }
        /// <summary>
        /// Typed as a plain IEnumerable, so callers must cast each item themselves.
        /// </summary>
        IEnumerable SelectedTargetFiles { get; }
        Dictionary<string, Image> SourceLanguageFlag { get; }
        IProject Project { get; }
        DelegateCommand SwitchToOldViewCommand { get; }
        Dictionary<string, Image> TargetLanguagesFlags { get; }
        bool HasNotifications { get; set; }
        bool GiveFocusToCell { get; set; }
        /// <summary>
        /// A settable marker kept apart from Dispose itself.
        /// </summary>
        bool IsMarkedForDisposal { get; set; }

        void Load();
    }
}
