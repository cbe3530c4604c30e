// Stand-in for the cloud integration's address helper.
using Garletor.ProjectApi;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    public interface ILanguageCloudUriHelper
    {
        string GetProjectUri(IProject project);
    }
}
