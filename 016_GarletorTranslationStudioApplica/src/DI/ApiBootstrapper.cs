/*
 * Builds a dependency container with the minimum functionality needed for API use. A fixed list of
 * modules, plus a telemetry module appended at setup time, each register their minimum API
 * functionality into a new container. Then telemetry is started, the studio license is resolved
 * and initialized, and the plugin manager receives the container. Modules that export public types
 * register them against the plugin container, and the plugin registry is set. The license obtained
 * during setup is kept so ReleaseResources can release it later.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Licensing;
using MideLix.API.Internals;

namespace Garletor.TranslationStudio.Application.DI
{
    [ExcludeFromCodeCoverage]
    internal class ApiBootstrapper : IApiBootstrapper
    {
        /// <summary>
        /// Both registration loops walk this list in the order written. The telemetry module is
        /// appended to its end during setup.
        /// </summary>
        private readonly List<IModule> _modules = new List<IModule>
        {
            new PlatformModule(),
            new Garletor.Desktop.Platform.ServerConnectionPlugin.ServerConnectionPluginModule(),
            new Garletor.ProjectApi.Implementation.ProjectImplementationModule(),
            new Garletor.ProjectApi.Implementation.XmlSerialization.ProjectXmlSerializationModule(),
            new Garletor.TranslationStudio.LanguageCloud.LanguageCloudModule(),
            new Garletor.BestMatchService.TranslationProvider.BestMatchServiceTranslationProviderModule(),
            new Garletor.ProjectApi.Reporting.XmlReporting.XmlReportingModule(),
            new Garletor.BestMatchServiceStudioIntegration.Common.BestMatchServiceStudioIntegrationCommonModule(),
            new Garletor.TranslationStudio.ProjectServerPlugin.ProjectServerModule(),
            new Garletor.TranslationResourcesApi.TranslationResourcesApiModule(),
            new Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCoreModule(),
            new Garletor.TranslationStudio.Terminology.TranslationStudioTerminologyModule(),
            new Garletor.ProjectApi.AutomaticTasks.AutomaticTasksModule(),
        };

        /// <summary>
        /// Passed to the telemetry module's constructor during setup, so it only takes effect if
        /// set before RegisterMinimumApiFunctionalityTypes is called.
        /// </summary>
        public bool UseInactiveTelemetry { get; set; }

        public MideLix.API.IContainer RegisterMinimumApiFunctionalityTypes()
        {
            //Register the telemetry module only for api.
            var telemetryModule = new Garletor.Desktop.Telemetry.TelemetryModule(UseInactiveTelemetry);
            // Added before the registration loop so telemetry also gets its
            // MinimumAPIFunctionality call. It is the only module whose StartServices runs in this
            // setup.
            _modules.Add(telemetryModule);

            var container = new SimpleInjectorContainerWrapper();
            RegisterMinimumAPIFunctionalityModules(container);

            telemetryModule.StartServices(container);

            // Kept in a field rather than a local so ReleaseResources can release this same
            // license later.
            _studioLicense = container.GetInstance<IStudioLicense>();
            _studioLicense.InitializeViaApi();

            // The plugin manager receives the container before exported types are registered, and
            // the plugin registry is set only afterwards.
            StudioPluginManager.SetContainerAtAPIStart(container);

            IPluginContainer pluginContainer = container.GetInstance<IPluginContainer>();
            RegisterExportedTypes(container, pluginContainer);

            StudioPluginManager.SetPluginRegistryAtAPI(container);

            // The caller gets the plugin container resolved from the container, not the wrapper
            // that was built here.
            return pluginContainer;
        }

        private void RegisterMinimumAPIFunctionalityModules(IContainer container)
        {
            foreach (IModule module in _modules)
            {
                module.MinimumAPIFunctionality(container);
            }
        }

        void RegisterExportedTypes(IContainer container, IPluginContainer pluginContainer)
        {
            foreach (var module in _modules)
            {
                // Only modules implementing IPublicExporterModule take part; the others are
                // skipped.
                if (module is IPublicExporterModule exporterModule)
                {
                    exporterModule.RegisterPublicTypes(container, pluginContainer);
                }
            }
        }

        private IStudioLicense _studioLicense;
        public void ReleaseResources()
        {
            // The null-conditional call makes this a no-op if setup never ran. Clearing the field
            // keeps a second call from releasing the license again.
            _studioLicense?.ReleaseLicense();
            _studioLicense = null;
        }
    }
}
