// Stand-in for the cloud integration's module: registers the cloud services. A plain stand-in: nothing leaves this machine, so the cloud address comes from a setting (CloudBaseAddress, this machine by default).
using System;
using Garletor.Platform.Interfaces.DI;
using Garletor.ProjectApi;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    public class BestMatchServiceStudioIntegrationCommonModule : IModule
    {
        public static string CloudBaseAddress { get; set; } = "http://127.0.0.1/";

        public void Initialize(IContainer container)
        {
            container.Register<ILanguageCloudService, LanguageCloudService>(Lifestyle.Singleton);
            container.Register<ILanguageCloudUriHelper, LanguageCloudUriHelper>(Lifestyle.Singleton);
        }

        public void MinimumAPIFunctionality(IContainer container)
        {
        }

        public void StartServices(IContainer container)
        {
        }

        private sealed class LanguageCloudService : ILanguageCloudService
        {
        }

        private sealed class LanguageCloudUriHelper : ILanguageCloudUriHelper
        {
            public string GetProjectUri(IProject project) => new Uri(new Uri(CloudBaseAddress), "projects/" + project.Guid).ToString();
        }
    }
}
