/*
 * Builds detail rows for the first selected project and tracks which of that project's files are
 * selected. On SelectedProjectChangedEvent it resets the file selection and both row collections.
 * For a non-null project it then gets a details provider through the factory strategy and fills
 * the single-file rows and the multiple-file rows from it. SelectedFilesChangedEvent only replaces
 * SelectedFiles, and only for the project currently held. The rows stay in place, and the two
 * selection flags tell the view which set applies.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.Common.Projects;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;

namespace MideLix.ProjectManagement.UI.ViewModel
{
    /// <summary>
    /// Detail rows of the selected files of the selected project: the rows of one file, or the rows over several.
    /// </summary>
    public class FileDetailsExpanderViewModel : ViewModelBase, IFileDetailsExpanderViewModel
    {
        private readonly IProjectDetailsProviderFactoryStrategy _providerFactoryStrategy;
        private readonly IDisposable _selectedProjectChanged;
        private readonly IDisposable _selectedFilesChanged;
        /// <summary>
        /// The first project of the last selection event. It is null when nothing is selected, and
        /// then file-selection events are ignored.
        /// </summary>
        private IProject _project;

        public FileDetailsExpanderViewModel(IEventAggregator eventAggregator, IProjectDetailsProviderFactoryStrategy providerFactoryStrategy)
        {
            _providerFactoryStrategy = providerFactoryStrategy;
            FileDetails = new ObservableCollection<ExpanderItemModel<IProjectFile>>();
            MultipleFilesDetail = new ObservableCollection<ExpanderItemModel<IEnumerable<IProjectFile>>>();
            // Starts as an empty array rather than null, so the Length-based flags work before any
            // event arrives.
            SelectedFiles = new IProjectFile[0];
            _selectedProjectChanged = eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectChanged);
            _selectedFilesChanged = eventAggregator.GetEvent<SelectedFilesChangedEvent>().Subscribe(OnSelectedFilesChanged);
        }

        public ObservableCollection<ExpanderItemModel<IProjectFile>> FileDetails { get; }

        public ObservableCollection<ExpanderItemModel<IEnumerable<IProjectFile>>> MultipleFilesDetail { get; }

        /// <summary>
        /// The files the rows are read from; the value converters take them as an array.
        /// </summary>
        public IProjectFile[] SelectedFiles
        {
            get => Get(() => SelectedFiles);
            private set => Set(() => SelectedFiles, value);
        }

        /// <summary>
        /// With zero files both flags are false, with one file only this flag is true, and with two
        /// or more only AreMultipleFilesSelected is true.
        /// </summary>
        [DependsUpon(nameof(SelectedFiles))]
        public bool IsSingleFileSelected => SelectedFiles.Length == 1;

        [DependsUpon(nameof(SelectedFiles))]
        public bool AreMultipleFilesSelected => SelectedFiles.Length > 1;

        private void OnSelectedProjectChanged(SelectedProjectChangedEvent e)
        {
            // Only the first project of a multi-selection gets rows.
            _project = e.SelectedProjects?.FirstOrDefault();
            // Everything is cleared before the null check, so deselecting all projects leaves no
            // rows and no selected files.
            SelectedFiles = new IProjectFile[0];
            FileDetails.Clear();
            MultipleFilesDetail.Clear();
            if (_project == null)
            {
                return;
            }
            // A fresh provider for each project change, chosen by the strategy for this project.
            // The rows are built here once and are not rebuilt when the file selection changes.
            IGeneralProjectDetailsProvider provider = _providerFactoryStrategy.CreateProjectDetailsProviderFactory(_project).CreateProjectDetailsProvider();
            provider.GetFileDetails().ForEach(FileDetails.Add);
            provider.GetMultipleFilesDetails().ForEach(MultipleFilesDetail.Add);
        }

        private void OnSelectedFilesChanged(SelectedFilesChangedEvent e)
        {
            // The Guid check drops file selections that belong to any project other than the one
            // whose rows are shown.
            if (_project != null && e.ProjectGuid.Equals(_project.Guid))
            {
                // A null file list becomes an empty array, which clears both selection flags.
                SelectedFiles = e.SelectedFiles?.ToArray() ?? new IProjectFile[0];
            }
        }

        /// <summary>
        /// Only the two subscriptions are released; the rows and the project reference are left as
        /// they are.
        /// </summary>
        public void Dispose()
        {
            _selectedProjectChanged.Dispose();
            _selectedFilesChanged.Dispose();
        }
    }
}
