using System.Collections.Generic;
using System.Reflection;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.Platform.Interfaces.DI;
using Garletor.SpellChecking.Api;

namespace StudioHost
{
    /// <summary>
    /// Does the studio's start where the launcher can't run, as 016's Bootstrapper.RegisterTypes does: the container,
    /// the modules in the bootstrapper's order, Initialize, the standard services, the exported types, StartServices.
    /// </summary>
    public static class Studio
    {
        /// <summary>The plug-ins the studio loads (their assemblies beside the host); the plug-in registry finds their extensions.</summary>
        private static readonly string[] Plugins = { "DorneRix.Provider" };

        public static IContainer Start()
        {
            LoadPlugins();
            var container = new SimpleInjectorContainerWrapper();
            container.InitCollectionRegistration<ICommandLineProcessor>();
            container.InitCollectionRegistration<ISpellCheckerExtension>();

            // 016's Bootstrapper._modules, in its order.
            var modules = new List<IModule>
            {
                new Garletor.TranslationStudio.Application.ApplicationModule(),
                new Garletor.Desktop.Telemetry.TelemetryModule(false),
                new PlatformModule(),
                new Garletor.BestMatchService.TranslationProvider.BestMatchServiceTranslationProviderModule(),
                new Garletor.TranslationStudio.LanguageCloud.LanguageCloudModule(),
                new Garletor.Platform.UI.WinFormsModule(),
                new Garletor.TranslationStudio.AlignmentEditor.AlignmentEditorModule(),
                new Garletor.TranslationStudio.Common.TranslationStudioCommonModule(),
                new Garletor.TranslationStudio.ProjectServerPlugin.ProjectServerModule(),
                new Garletor.TranslationStudio.UI.UIModule(),
                new Garletor.TranslationStudio.Editor.EditorModule(),
                new Garletor.TranslationStudio.Preview.UI.PreviewModule(),
                new Garletor.WalkMe.WalkMeModule(),
                new Garletor.TranslationStudio.ProjectManagement.ProjectManagementModule(),
                new Garletor.TranslationStudioAutomation.IntegrationApi.StudioAutomationIntegrationAPIModule(),
                new MideLix.ProjectManagement.UI.ProjectManagementUIModule(),
                new Garletor.TranslationStudio.Packaging.PackagingModule(),
                new Garletor.Desktop.Platform.ServerConnectionPlugin.ServerConnectionPluginModule(),
                new Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryManagerModule(),
                new Garletor.TranslationStudio.Plugins.CommunityInside.CommunityNotificationsModule(),
                new Garletor.TranslationStudio.Api.TranslationStudioApiModule(),
                new Garletor.TranslationStudio.AutoCorrect.AutoCorrectModule(),
                new Garletor.SpellChecking.MSWord.MSWordSpellCheckerModule(),
                new Garletor.SpellChecking.Hunspell.HunspellCheckerModule(),
                new Garletor.ProjectApi.Implementation.ProjectImplementationModule(),
                new Garletor.ProjectApi.Implementation.XmlSerialization.ProjectXmlSerializationModule(),
                new Garletor.ProjectApi.AutomaticTasks.AutomaticTasksModule(),
                new Garletor.TranslationStudio.Terminology.TranslationStudioTerminologyModule(),
                new Garletor.AppStoreIntegration.AppStoreIntegrationModule(),
                new Garletor.ProjectApi.Reporting.XmlReporting.XmlReportingModule(),
                new Garletor.TranslationStudio.Plugins.AnyTM.AnyTMModule(),
                new Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.AdvancedDisplayFilterModule(),
                new MideLix.TellMe.Discovery.TellMeDiscoveryModule(),
                new MideLix.TellMe.UI.TellMeUIModule(),
                new MideLix.TellMeProvider.TellMeProviderModule(),
                new Garletor.BestMatchServiceStudioIntegration.Common.BestMatchServiceStudioIntegrationCommonModule(),
                new Garletor.TranslationResourcesApi.TranslationResourcesApiModule(),
                new Garletor.LanguageCloud.TerminologyProvider.LanguageCloudTerminologyModule(),
                new Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCoreModule(),
                new Garletor.LanguagePlatform.TranslationMemoryApi.TranslationMemoryApiModule(),
                new Garletor.Verification.QAChecker.QACheckerModule(),
                new Garletor.TranslationStudio.TermbaseManager.TermbaseManagerModule(),
            };

            foreach (var module in modules)
            {
                module.Initialize(container);
            }

            GlobalServices.Context.RegisterService(container.GetInstance<IMessageService>());
            GlobalServices.Context.RegisterService(container.GetInstance<IExceptionHandlingService>());
            GlobalServices.Context.RegisterService(container.GetInstance<IHelpService>());
            GlobalServices.Context.RegisterService(container.GetInstance<IJobService>());
            GlobalServices.Context.RegisterService(container.GetInstance<IEventAggregator>());
            GlobalServices.Context.RegisterService(container.GetInstance<IUserSettingsService>());
            GlobalServices.Context.RegisterService(container.GetInstance<ILicensingService>());

            var pluginContainer = container.GetInstance<IPluginContainer>();
            foreach (var module in modules)
            {
                (module as IPublicExporterModule)?.RegisterPublicTypes(container, pluginContainer);
            }

            foreach (var module in modules)
            {
                module.StartServices(container);
            }

            return container;
        }

        /// <summary>Loads the plug-ins' assemblies, as the studio's start and the API start do before the registry is asked.</summary>
        public static void LoadPlugins()
        {
            foreach (var plugin in Plugins)
            {
                Assembly.Load(plugin);
            }
        }
    }
}
