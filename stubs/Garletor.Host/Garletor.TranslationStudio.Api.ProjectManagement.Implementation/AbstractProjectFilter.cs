// Stand-in for the studio platform's base of project list filters: an id and the setting it is saved under.
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Implementation
{
    public abstract class AbstractProjectFilter : IProjectFilter
    {
        protected AbstractProjectFilter(string id, string settingId)
        {
            Id = id;
            SettingId = settingId;
        }

        public string Id { get; }

        public string SettingId { get; }

        public abstract string Description { get; }

        public abstract bool ShouldDisplay(IProject project);

        public abstract void SaveFilter();
    }
}
