// Stand-in for the studio platform's own module: registers the platform services the modules ask for.
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Implementation.Notifications;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Licensing;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.Desktop.Platform.SystemIO;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.Settings;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.Platform.UI.Wizard.Framework;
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
            StudioPluginManager.Container = container;
            container.InitCollectionRegistration<IView>();
            container.InitCollectionRegistration<ISettingsPageCategory>();
            container.InitCollectionRegistration<ISettingsPageCategoryMetadata>();
            container.Register<IPluginContainer, PluginContainer>(Lifestyle.Singleton);
            container.Register<IUserSettingsService, UserSettingsService>(Lifestyle.Singleton);
            container.Register<IExceptionHandlingService, ExceptionHandlingService>(Lifestyle.Singleton);
            container.Register<IProcessStarter, ProcessStarter>(Lifestyle.Singleton);
            container.Register<IApplicationDispatcher, ApplicationDispatcher>(Lifestyle.Singleton);
            container.Register<IDispatcherService, DispatcherService>(Lifestyle.Singleton);
            container.Register<INotificationsService, NotificationsService>(Lifestyle.Singleton);
            container.Register<ITelemetrySettings, TelemetrySettings>(Lifestyle.Singleton);
            container.Register<IFile, FileWrapper>(Lifestyle.Singleton);
            container.Register<IDirectory, DirectoryWrapper>(Lifestyle.Singleton);
            container.Register<IPath, SystemPath>(Lifestyle.Singleton);
            container.Register<IStudioTelemetryRegistrationService, StudioTelemetryRegistrationService>(Lifestyle.Singleton);
            container.Register<IJobService, JobService>(Lifestyle.Singleton);
            container.Register<IFeatureToggleService, FeatureToggleService>(Lifestyle.Singleton);
            container.Register<IDisplayService, DisplayService>(Lifestyle.Singleton);
            container.Register<IWizardBuilder, WizardBuilder>(Lifestyle.Transient);
            container.Register<IInternalUIFactory, InternalUIFactory>(Lifestyle.Singleton);
            container.Register<ISettingsDialogFactory, SettingsDialogFactory>(Lifestyle.Singleton);
            container.Register<ISettingsPageCategoryRegistry, SettingsPageCategoryRegistry>(Lifestyle.Singleton);
            container.Register<ILicensingService, LicensingService>(Lifestyle.Singleton);
            container.Register<IStudio, StudioApplication>(Lifestyle.Singleton);
            container.Register<IConnectivityWatcher, ConnectivityWatcher>(Lifestyle.Singleton);
            container.Register<IPluginLoaderService, PluginLoaderService>(Lifestyle.Singleton);
            container.Register<ICommandLineParsingService, CommandLineParsingService>(Lifestyle.Singleton);
            container.InitCollectionRegistration<IStudioStartupAction>();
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
