// Stand-in for the studio's integration API entry point: the running application.
using Garletor.Desktop.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    public static class GarletorMideLix
    {
        public static GarletorMideLixApplication Application => ApplicationHost<GarletorMideLixApplication>.Application;
    }
}
