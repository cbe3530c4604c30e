// Stand-in for the studio's status, type and customer filters of the project list; the "all" entry has an empty id.
using System;
using Garletor.Core.Settings;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
    public class ProjectFilter : IProjectFilter
    {
        private readonly Func<IProject, bool> _shouldDisplay;
        private readonly ISettingsGroup _settings;
        private readonly string _settingId;

        public ProjectFilter(string id, string description, Func<IProject, bool> shouldDisplay, ISettingsGroup settings, string settingId)
        {
            Id = id;
            Description = description;
            _shouldDisplay = shouldDisplay;
            _settings = settings;
            _settingId = settingId;
        }

        public string Id { get; }

        public string Description { get; }

        public bool ShouldDisplay(IProject project) => _shouldDisplay(project);

        /// <summary>Saves the filter's id under the setting of its list.</summary>
        public void SaveFilter() => _settings.GetSetting<string>(_settingId).Value = Id;

        public override string ToString() => Description;
    }
}
