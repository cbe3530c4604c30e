/*
 * Keeps a list of detail rows for the first of the currently selected projects, rebuilt on every
 * selection change announced through the event aggregator. The rows come from a provider made by a
 * factory that the strategy picks for that project.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Common.Projects;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;

namespace MideLix.ProjectManagement.UI.ViewModel
{
    /// <summary>
    /// Detail rows of the selected project, from the details provider that fits the project's kind.
    /// </summary>
    public class ProjectDetailsExpanderViewModel : ViewModelBase, IProjectDetailsExpanderViewModel
    {
        private readonly IProjectDetailsProviderFactoryStrategy _providerFactoryStrategy;
        private readonly IDisposable _selectedProjectChanged;

        public ProjectDetailsExpanderViewModel(IEventAggregator eventAggregator, IProjectDetailsProviderFactoryStrategy providerFactoryStrategy)
        {
            _providerFactoryStrategy = providerFactoryStrategy;
            ProjectDetails = new ObservableCollection<ExpanderItemModel<IProject>>();
            _selectedProjectChanged = eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectChanged);
        }

        public ObservableCollection<ExpanderItemModel<IProject>> ProjectDetails { get; }

        public IProject Project
        {
            get => Get(() => Project);
            private set => Set(() => Project, value);
        }

        private void OnSelectedProjectChanged(SelectedProjectChangedEvent e)
        {
            // A null or empty selection leaves Project null; the rows are cleared either way, so
            // such a selection shows no details.
            Project = e.SelectedProjects?.FirstOrDefault();
            ProjectDetails.Clear();
            if (Project == null)
            {
                return;
            }
            // The strategy picks a provider factory for this project, and the rows that factory's
            // provider yields are added in the order given.
            var provider = _providerFactoryStrategy.CreateProjectDetailsProviderFactory(Project).CreateProjectDetailsProvider();
            foreach (var detail in provider.GetProjectDetails())
            {
                ProjectDetails.Add(detail);
            }
        }

        public void Dispose()
        {
            // Ends the selection subscription; the current rows stay as they are.
            _selectedProjectChanged.Dispose();
        }
    }
}
