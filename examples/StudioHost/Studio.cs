using System.Collections.Generic;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.DI;

namespace StudioHost
{
    /// <summary>
    /// Does the studio's start where the launcher can't run: the container, the present modules in the
    /// bootstrapper's order, Initialize, the standard services, StartServices.
    /// </summary>
    public static class Studio
    {
        public static IContainer Start()
        {
            var container = new SimpleInjectorContainerWrapper();
            var modules = new List<IModule>
            {
                new PlatformModule(),
                new Garletor.TranslationStudio.Common.TranslationStudioCommonModule(),
                new Garletor.TranslationStudio.UI.UIModule(),
                new Garletor.TranslationStudio.Editor.EditorModule(),
                new Garletor.TranslationStudio.ProjectManagement.ProjectManagementModule(),
                new MideLix.ProjectManagement.UI.ProjectManagementUIModule(),
                new MideLix.TellMe.Discovery.TellMeDiscoveryModule(),
                new MideLix.TellMe.UI.TellMeUIModule(),
                new MideLix.TellMeProvider.TellMeProviderModule(),
                new Garletor.BestMatchServiceStudioIntegration.Common.BestMatchServiceStudioIntegrationCommonModule(),
            };

            foreach (var module in modules)
            {
                module.Initialize(container);
            }

            GlobalServices.Context.RegisterService(container.GetInstance<IMessageService>());
            GlobalServices.Context.RegisterService(container.GetInstance<IHelpService>());
            GlobalServices.Context.RegisterService(container.GetInstance<IEventAggregator>());
            GlobalServices.Context.RegisterService(container.GetInstance<IUserSettingsService>());

            foreach (var module in modules)
            {
                module.StartServices(container);
            }

            return container;
        }
    }
}
