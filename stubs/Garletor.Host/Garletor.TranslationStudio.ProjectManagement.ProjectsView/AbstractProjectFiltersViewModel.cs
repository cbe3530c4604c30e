// Stand-in for the studio's base of project list filter panels: the status, type and customer filters and their saved selection.
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
    public abstract class AbstractProjectFiltersViewModel : ViewModelBase
    {
        private readonly ISettingsGroup _settings;
        private readonly IProjectsProvider _projectsProvider;

        protected AbstractProjectFiltersViewModel(ISettingsGroup settings, IEventAggregator eventAggregator, IProjectsProvider projectsProvider, IStudioWindow studioWindow)
        {
            _settings = settings;
            _projectsProvider = projectsProvider;
        }

        public List<IProjectFilter> StatusItems { get; private set; } = new List<IProjectFilter>();

        public List<IProjectFilter> TypeItems { get; private set; } = new List<IProjectFilter>();

        public List<IProjectFilter> CustomerItems { get; private set; } = new List<IProjectFilter>();

        public IProjectFilter SelectedStatus
        {
            get => Get(() => SelectedStatus);
            set
            {
                if (Set(() => SelectedStatus, value))
                {
                    SetFilter();
                }
            }
        }

        public IProjectFilter SelectedType
        {
            get => Get(() => SelectedType);
            set
            {
                if (Set(() => SelectedType, value))
                {
                    SetFilter();
                }
            }
        }

        public IProjectFilter SelectedCustomer
        {
            get => Get(() => SelectedCustomer);
            set
            {
                if (Set(() => SelectedCustomer, value))
                {
                    SetFilter();
                }
            }
        }

        public virtual void InitializeFilters()
        {
            StatusItems = new List<IProjectFilter>
            {
                new ProjectFilter(string.Empty, "All projects", p => true, _settings, "ProjectStatusFilter"),
                new ProjectFilter("InProgress", "In progress", p => p.Status == ProjectStatus.Current, _settings, "ProjectStatusFilter"),
                new ProjectFilter("Completed", "Completed", p => p.Status == ProjectStatus.Completed, _settings, "ProjectStatusFilter"),
                new ProjectFilter("Archived", "Archived", p => p.Status == ProjectStatus.Archived, _settings, "ProjectStatusFilter")
            };
            TypeItems = new List<IProjectFilter> { new ProjectFilter(string.Empty, "All types", p => true, _settings, "ProjectTypeFilter") };
            TypeItems.AddRange(Enum.GetValues(typeof(ProjectType)).Cast<ProjectType>()
                .Select(t => new ProjectFilter(t.ToString(), t.ToString(), p => p.ProjectType == t, _settings, "ProjectTypeFilter")));
            CustomerItems = new List<IProjectFilter> { new ProjectFilter(string.Empty, "All customers", p => true, _settings, "ProjectCustomerFilter") };
            CustomerItems.AddRange(_projectsProvider.GetAllProjects().Select(p => p.Customer).Where(c => !string.IsNullOrEmpty(c)).Distinct()
                .Select(c => new ProjectFilter(c, c, p => p.Customer == c, _settings, "ProjectCustomerFilter")));
        }

        /// <summary>The filter of the list whose id is saved under the setting, else the list's first ("all") entry.</summary>
        protected IProjectFilter RestoreFilter(List<IProjectFilter> items, string settingId)
        {
            string id = _settings.GetSetting<string>(settingId);
            return items.FirstOrDefault(f => f.Id == id) ?? items[0];
        }

        public abstract void LoadSettings();

        public abstract void SaveSettings();

        public abstract void SetDefaultSelections();

        public abstract void SetFilter();
    }
}
