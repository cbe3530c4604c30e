/*
 * Declares the disposable view model for the projects manager view. It holds the full and filtered
 * lists of project cards, the current selection and the search text. It also holds sorting options
 * with a sort command, menu expand and collapse commands, count and empty-list texts, and a
 * command that reacts to active tab changes of a docked content pane.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections;
using System.Windows;
using System.Windows.Input;
using Infragistics.Windows.DockManager;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.Desktop.Platform.MVVM;
using MideLix.ProjectManagement.UI.Helpers;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IProjectsManagerViewViewModel : IDisposable
    {
        DelegateCommand<RoutedPropertyChangedEventArgs<ContentPane>> ActiveTabChangedCommand { get; }
        bool AreProjectsOpened { get; set; }
        string AvailableProjectsCount { get; set; }
        /// <summary>
        /// Spelled ClearButon, as in IProjectDetailViewModel; implementations must use exactly this
        /// name.
        /// </summary>
        bool ClearButonVisible { get; }
        DelegateCommand ClearCommand { get; }
        ICommand CollapseMenuCommand { get; set; }
        ICommand ExpandMenuCommand { get; set; }
        ObservableCollection<IProjectCardViewModel> FilteredProjects { get; }
        bool IsProjectsListEmpty { get; }
        SortingOptions LastSelectedSortingOption { get; set; }
        string NoProjectsInListCreateLink { get; }
        string NoProjectsInListDescription { get; }
        string NoProjectsInListTitle { get; }
        string NoSelectedProjectDescription { get; }
        string NoSelectedProjectTitle { get; }
        string SearchText { get; set; }
        List<MenuControlCommandModel> ProjectItemsSource { get; }
        string SearchWatermarkText { get; }
        /// <summary>
        /// A settable, untyped IEnumerable, so a consumer can assign a selection; items must be
        /// cast to their real type.
        /// </summary>
        IEnumerable SelectedProjects { get; set; }
        SortingOptions SelectedSortingOption { get; set; }
        DelegateCommand<SortingOptions> SortCommand { get; }

        void LoadProjects();
        List<IProjectCardViewModel> AllProjects { get; }
        void RefreshService();
        /// <summary>
        /// Paired with UnSubscribeToServerSyncronization; both keep the spelling Syncronization,
        /// which implementations must match.
        /// </summary>
        void SubscribeToServerSyncronization();
        void UnSubscribeToServerSyncronization();
    }
}
