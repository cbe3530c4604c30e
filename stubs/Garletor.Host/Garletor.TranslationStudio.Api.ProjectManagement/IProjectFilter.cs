// Stand-in for the studio platform's project list filter.
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    public interface IProjectFilter
    {
        string Id { get; }

        string Description { get; }

        bool ShouldDisplay(IProject project);

        void SaveFilter();
    }
}
