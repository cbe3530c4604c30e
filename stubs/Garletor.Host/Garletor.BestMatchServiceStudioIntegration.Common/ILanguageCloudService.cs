// Stand-in for the cloud integration's service.
namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    public interface ILanguageCloudService
    {
    }
}
