// Stand-in for the studio platform's own module: registers the platform services the modules ask for.
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Licensing;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.Platform.Interfaces.Services;
using Microsoft.Extensions.Logging;

namespace Garletor.Desktop.Platform
{
    public class PlatformModule : IModule
    {
        public void Initialize(IContainer container)
        {
            container.Register<ILoggerFactory>(() => LoggerFactory);
            ((SimpleInjectorContainerWrapper)container).RegisterGeneric(typeof(ILogger<>), typeof(Logger<>));
            container.InitCollectionRegistration<IAction>();
            container.InitCollectionRegistration<IActionMetaData>();
            container.Register<IActionService, ActionService>(Lifestyle.Singleton);
            container.Register<IMessageService, MessageService>(Lifestyle.Singleton);
            container.Register<IHelpService, HelpService>(Lifestyle.Singleton);
            container.Register<ITelemetryService, TelemetryService>(Lifestyle.Singleton);
            container.Register<IEventAggregator, EventAggregator>(Lifestyle.Singleton);
            container.Register<IStudioWindow, StudioWindow>(Lifestyle.Singleton);
            container.Register<ISettingsDialogService, SettingsDialogService>(Lifestyle.Singleton);
            container.Register<IPluginRegistry>(() => StudioPluginManager.PluginRegistry);
            container.Register<IPluginContainer, PluginContainer>(Lifestyle.Singleton);
            container.Register<IExceptionHandlingService, ExceptionHandlingService>(Lifestyle.Singleton);
            container.Register<IJobService, JobService>(Lifestyle.Singleton);
            container.Register<IUserSettingsService, UserSettingsService>(Lifestyle.Singleton);
            container.Register<ILicensingService, LicensingService>(Lifestyle.Singleton);
            container.Register<IStudio, Studio>(Lifestyle.Singleton);
            container.Register<IConnectivityWatcher, ConnectivityWatcher>(Lifestyle.Singleton);
            container.Register<IPluginLoaderService, PluginLoaderService>(Lifestyle.Singleton);
            container.Register<ICommandLineParsingService, CommandLineParsingService>(Lifestyle.Singleton);
            container.InitCollectionRegistration<IStudioStartupAction>();
            container.Register<IInternalUIFactory, InternalUIFactory>(Lifestyle.Singleton);
            container.Register<IUpdateService, UpdateService>(Lifestyle.Singleton);
        }

        /// <summary>The API's start: the licence, the plug-ins' container and a plug-in registry of its own.</summary>
        public void MinimumAPIFunctionality(IContainer container)
        {
            container.Register<IStudioLicense, StudioLicense>(Lifestyle.Singleton);
            container.Register<IPluginContainer, PluginContainer>(Lifestyle.Singleton);
            container.Register<IPluginRegistry, PluginRegistry>(Lifestyle.Singleton);
        }

        public void StartServices(IContainer container)
        {
        }

        /// <summary>The loggers of the studio; the host may add providers to it.</summary>
        public static ILoggerFactory LoggerFactory { get; } = new LoggerFactory();
    }
}
