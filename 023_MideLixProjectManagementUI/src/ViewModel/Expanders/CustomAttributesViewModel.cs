/*
 * Shows either a project-attributes panel or a file-attributes panel inside a custom-attributes
 * expander, depending on events from the event aggregator. The constructor subscribes four
 * handlers and keeps their subscription tokens, which Dispose releases. A project selection stores
 * the first selected project in _project. That selection, or a forced reload of the same project,
 * is re-evaluated on the dispatcher. A file selection in a ProjectTemplate project swaps the
 * project panel for the file panel while the expander is open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.MVVM;
using MideLix.ProjectManagement.UI.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.ProjectApi.Implementation.Events;
using MideLix.ProjectManagement.UI.Events;

namespace MideLix.ProjectManagement.UI.ViewModel.Expanders
{
    public class CustomAttributesViewModel : ViewModelBase, ICustomAttributesViewModel, IDisposable
    {
        /// <summary>
        /// These four tokens are the event subscriptions made in the constructor; Dispose(bool)
        /// disposes each one to unsubscribe the handlers.
        /// </summary>
        private readonly IDisposable _selectedProjectChanged;
        private readonly IDisposable _selectedFilesChanged;
        private readonly IDisposable _projectForcedReload;
        private readonly IDisposable _customAttributesSelected;
        private readonly IEventAggregator _eventAggregator;
        private readonly IApplicationDispatcher _applicationDispatcher;
        /// <summary>
        /// Holds the files from the last SelectedFilesChangedEvent that arrived while the expander
        /// was open for a ProjectTemplate project with a matching Guid; other events leave it
        /// unchanged.
        /// </summary>
        private List<IProjectFile> _selectedFiles;
        /// <summary>
        /// Set to the first selected project. An empty selection does not clear it, because that
        /// handler returns before assigning.
        /// </summary>
        private IProject _project;

        public CustomAttributesViewModel(IProjectAttributesViewModel projectAttributesViewModel, IFileAttributesViewModel fileAttributesViewModel, IEventAggregator eventAggregator, IApplicationDispatcher applicationDispatcher)
        {
            ProjectAttributesViewModel = projectAttributesViewModel;
            FileAttributesViewModel = fileAttributesViewModel;
            _eventAggregator = eventAggregator;
            _applicationDispatcher = applicationDispatcher;
            _selectedProjectChanged = _eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectChanged);
            _projectForcedReload = _eventAggregator.GetEvent<ProjectForcedReloadEvent>().Subscribe(OnSelectedProjectReloaded);

            _selectedFilesChanged = _eventAggregator.GetEvent<SelectedFilesChangedEvent>().Subscribe(OnSelectedFilesChangedEvent);
            _customAttributesSelected = _eventAggregator.GetEvent<CustomAttributesExpanderSelectedEvent>().Subscribe(OnCustomAttributesExpandedEvent);
        }

        public IProjectAttributesViewModel ProjectAttributesViewModel { get; }

        public IFileAttributesViewModel FileAttributesViewModel { get; }

        public bool IsProjectAttributesVisible
        {
            get => Get(() => IsProjectAttributesVisible);
            set => Set(() => IsProjectAttributesVisible, value);
        }
        
        public bool IsFileAttributesVisible
        {
            get => Get(() => IsFileAttributesVisible);
            set => Set(() => IsFileAttributesVisible, value);
        }

        public bool IsCustomAttributesExpanded
        {
            get => Get(() => IsCustomAttributesExpanded);
            set => Set(() => IsCustomAttributesExpanded, value);
        }

        /// <summary>
        /// False when no project has been selected yet; for example, a SmartTemplate project gives
        /// true and any type outside the five listed below gives false.
        /// </summary>
        public bool IsCustomAttributesAvaiable => _project != null && IsCustomAttributesProjectType(_project.ProjectType);

        private void OnCustomAttributesExpandedEvent(CustomAttributesExpanderSelectedEvent e)
        {
            // Toggles are ignored unless the current project supports custom attributes and the
            // event carries its Guid. Collapsing only clears IsCustomAttributesExpanded and leaves
            // both visibility flags as they were.
            if (IsCustomAttributesAvaiable)
            {
                if (e.ProjectId.Equals(_project.Guid))
                {
                    IsCustomAttributesExpanded = e.IsVisible;
                    if (IsCustomAttributesExpanded)
                    {
                        IsProjectAttributesVisible = true;
                        IsFileAttributesVisible = false;
                        ProjectAttributesViewModel.SetProject(_project);
                    }
                }
            }
        }

        private void OnSelectedFilesChangedEvent(SelectedFilesChangedEvent obj)
        {
            // Only ProjectTemplate projects switch to the file panel; the other template types
            // keep the project panel whatever files are selected.
            if (IsCustomAttributesExpanded && _project.ProjectType == ProjectType.ProjectTemplate)
            {
                if (obj.ProjectGuid.Equals(_project.Guid))
                {
                    _selectedFiles = obj.SelectedFiles;
                    // A null or empty selection returns to the project panel without loading file
                    // data.
                    if (_selectedFiles == null || _selectedFiles.Count == 0)
                    {
                        IsProjectAttributesVisible = true;
                        IsFileAttributesVisible = false;
                        return;
                    }

                    IsProjectAttributesVisible = false;
                    IsFileAttributesVisible = true;
                    // Assigns the project to the file view model, then passes it the selected
                    // files through LoadData.
                    FileAttributesViewModel.Project = _project;
                    FileAttributesViewModel.LoadData(_selectedFiles);
                }
            }
        }

        private void OnSelectedProjectChanged(SelectedProjectChangedEvent projectChangedEvent)
        {
            // An empty selection hides both panels but keeps _project, so a later forced reload of
            // that project still passes the Guid check in OnSelectedProjectReloaded.
            if (projectChangedEvent.SelectedProjects == null || projectChangedEvent.SelectedProjects.Count == 0)
            {
                IsProjectAttributesVisible = false;
                IsFileAttributesVisible = false;
                return;
            }

            _project = projectChangedEvent.SelectedProjects.First();
            OnSelectedProjectChangedOrReloaded();
        }

         private void OnSelectedProjectReloaded(ProjectForcedReloadEvent projectForcedReloadEvent)
         {
             // Reloads of any project other than the current one are ignored, as is a null event.
             if (_project != null && projectForcedReloadEvent != null && _project.Guid == projectForcedReloadEvent.ProjectGuid)
             {
                 OnSelectedProjectChangedOrReloaded();
             }
         }
         
         private void OnSelectedProjectChangedOrReloaded()
        {
            // BeginInvoke queues the update on the dispatcher. The lambda reads _project and
            // IsCustomAttributesExpanded when it runs, not when it is queued.
            _applicationDispatcher.BeginInvoke(() =>
            {
                // A collapsed expander causes no change; the panels are set again the next time
                // the expander opens.
                if (IsCustomAttributesExpanded)
                {
                    if (IsCustomAttributesProjectType(_project.ProjectType))
                    {
                        IsProjectAttributesVisible = true;
                        IsFileAttributesVisible = false;
                        ProjectAttributesViewModel.SetProject(_project);
                        return;
                    }

                    // The expander is open but the project type has no custom attributes, so both
                    // panels are hidden and a CloseAllExpandersEvent is published for that
                    // project's Guid.
                    IsProjectAttributesVisible = false;
                    IsFileAttributesVisible = false;
                    _eventAggregator.Publish(new CloseAllExpandersEvent(_project.Guid));
                }
            });
        }

        /// <summary>
        /// Exactly five project types qualify: the two templates, their two folder types, and
        /// SmartTemplate.
        /// </summary>
        private bool IsCustomAttributesProjectType(ProjectType projectType)
        {
            return projectType == ProjectType.ProjectTemplate
                   || projectType == ProjectType.PublicationTemplate
                   || projectType == ProjectType.ProjectTemplateFolder
                   || projectType == ProjectType.PublicationTemplateFolder
                   || projectType == ProjectType.SmartTemplate;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// All four subscriptions are disposed whatever value disposing has.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            _selectedProjectChanged.Dispose();
            _selectedFilesChanged.Dispose();
            _projectForcedReload.Dispose();
            _customAttributesSelected.Dispose();
        }
    }
}
