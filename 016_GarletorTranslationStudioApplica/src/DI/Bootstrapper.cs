/*
 * Builds the dependency container for the full application at startup. RegisterTypes creates the
 * container, prepares two collection registrations and registers the splash screen. Every module
 * in a fixed list then initializes its registrations, and optional WorldServer command types are
 * loaded from the application directory. A set of standard services is published into the global
 * service context, and exporter modules register their public types. Licensing and each module's
 * services are started last. Any failure on this path is shown in a message box and then rethrown
 * to the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.Platform.Interfaces.DI;
using Garletor.SpellChecking.Api;
using Garletor.TranslationStudio.Api.Common;
using System.Windows;

namespace Garletor.TranslationStudio.Application.DI
{
    [ExcludeFromCodeCoverage]
    internal class Bootstrapper
    {
        /// <summary>
        /// Register the application types on a new container.
        /// </summary>
        public IContainer RegisterTypes(ISplashScreen splashScreen)
        {
            try
            {
                var container = new SimpleInjectorContainerWrapper();
                // Both collections are prepared before any module's Initialize runs, so they
                // already exist when modules add to them.
                container.InitCollectionRegistration<ICommandLineProcessor>();
                container.InitCollectionRegistration<ISpellCheckerExtension>();
                // Registered as a factory that always hands back the exact instance the caller
                // passed in.
                container.Register<ISplashScreen>(() => splashScreen);

                RegisterApplicationModules(container);

                // Runs after every module has initialized, because each standard service is
                // resolved from the container and must already be registered there.
                RegisterStandardServices(container);

                // The plugin container is resolved only after module initialization and the
                // standard services are in place.
                RegisterExportedTypes(container, container.GetInstance<IPluginContainer>());

                // Starting happens only after all registrations, including exported types, are
                // complete. Licensing starts before any module's services.
                StartStandardServices();
                StartModuleServices(container);

                return container;
            }
            catch (Exception e)
            {
                // Only the exception message is shown. The bare throw then rethrows the original
                // exception with its stack trace, so startup still fails for the caller.
                MessageBox.Show(e.Message);
                throw;
            }
        }

        /// <summary>
        /// Only modules implementing IPublicExporterModule take part, visited in list order.
        /// </summary>
        void RegisterExportedTypes(IContainer container, IPluginContainer pluginContainer)
        {
            foreach (var module in _modules)
            {
                if (module is IPublicExporterModule exporterModule)
                {
                    exporterModule.RegisterPublicTypes(container, pluginContainer);
                }
            }
        }

        /// <summary>
        /// Initialize and StartServices both walk this list in the order written. A module's
        /// position therefore decides when it registers and when it starts relative to the others.
        /// </summary>
        private readonly IEnumerable<IModule> _modules = new List<IModule>
        {
            new ApplicationModule(),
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

        private void RegisterApplicationModules(IContainer container)
        {
            foreach (var module in _modules)
            {
                module.Initialize(container);
            }

            // Runs after every module's Initialize, so the optional command types are registered
            // last.
            RegisterWorldServerCommands(container);
        }

        private void StartModuleServices(IContainer container)
        {
            // Uses the same list and order as initialization, so modules start in the order they
            // registered.
            foreach (var module in _modules)
            {
                module.StartServices(container);
            }
        }

        private static void StartStandardServices()
        {
            // Both the result and the found service are discarded. This step matters only for
            // whatever effect the lookup itself has.
            GlobalServices.Context.TryGetService<ILicensingService>(out _);
        }

        private void RegisterStandardServices(IContainer container)
        {
            // Each service is resolved from the container and registered in the global service
            // context. Code that reads GlobalServices.Context then gets the container's instances.
            GlobalServices.Context.RegisterService(container.GetInstance<IMessageService>());
            GlobalServices.Context.RegisterService(container.GetInstance<IExceptionHandlingService>());
            GlobalServices.Context.RegisterService(container.GetInstance<IHelpService>());
            GlobalServices.Context.RegisterService(container.GetInstance<IJobService>());
            GlobalServices.Context.RegisterService(container.GetInstance<IEventAggregator>());
            GlobalServices.Context.RegisterService(container.GetInstance<IUserSettingsService>());
            GlobalServices.Context.RegisterService(container.GetInstance<ILicensingService>());
        }

        private void RegisterWorldServerCommands(IContainer container)
        {
            //Get the WorldServer command types if they exists
            var twsCommandsAssemblyPath = Directory.GetFiles(AppContext.BaseDirectory, "Garletor.TranslationStudio.Packaging.WorldServer.dll");
            if (twsCommandsAssemblyPath.Any())
            {
                // Only the first match is loaded. The whole assembly is then passed to RegisterAll
                // for IManagerCommand types.
                var twsCommandsAssembly = Assembly.LoadFrom(twsCommandsAssemblyPath[0]);
                if (twsCommandsAssembly != null)
                {
                    container.RegisterAll<IManagerCommand>(twsCommandsAssembly);
                }
            }
        }
    }
}
