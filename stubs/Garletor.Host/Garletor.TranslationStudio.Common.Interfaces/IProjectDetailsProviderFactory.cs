// Stand-in for the studio's factory of detail providers for a kind of project.
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Interfaces
{
    public interface IProjectDetailsProviderFactory
    {
        IGeneralProjectDetailsProvider CreateProjectDetailsProvider();

        bool IsProjectSupported(IProject project);
    }
}
