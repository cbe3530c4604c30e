using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Filters.UI.Common.Shared;
using System.Reflection;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.DI;

namespace StudioHost
{
    /// <summary>
    /// Does the studio's start where the launcher can't run: the container, the present modules in the
    /// bootstrapper's order, Initialize, the standard services, StartServices.
    /// </summary>
    public static class Studio
    {
        /// <summary>The plug-ins the studio loads (their assemblies beside the host); the plug-in registry finds their extensions.</summary>
        private static readonly string[] Plugins = { "DorneRix.Provider" };

        public static IContainer Start()
        {
            foreach (var plugin in Plugins)
            {
                Assembly.Load(plugin);
            }

            var container = new SimpleInjectorContainerWrapper();
            LoadFiltersUI(container);
            var modules = new List<IModule>
            {
                new PlatformModule(),
                new Garletor.TranslationStudio.Preview.UI.PreviewModule(),
                new Garletor.TranslationStudio.Terminology.TranslationStudioTerminologyModule(),
                new MideLix.TellMe.Discovery.TellMeDiscoveryModule(),
                new MideLix.TellMe.UI.TellMeUIModule(),
                new MideLix.TellMeProvider.TellMeProviderModule(),
                new Garletor.TranslationStudio.TermbaseManager.TermbaseManagerModule(),
            };

            foreach (var module in modules)
            {
                module.Initialize(container);
            }

            GlobalServices.Context.RegisterService(container.GetInstance<IMessageService>());
            GlobalServices.Context.RegisterService(container.GetInstance<IHelpService>());
            GlobalServices.Context.RegisterService(container.GetInstance<IEventAggregator>());
            GlobalServices.Context.RegisterService(container.GetInstance<IExceptionHandlingService>());
            GlobalServices.Context.RegisterService(container.GetInstance<IJobService>());

            foreach (var module in modules.OfType<IPublicExporterModule>())
            {
                module.RegisterPublicTypes(container, container.GetInstance<IPluginContainer>());
            }

            foreach (var module in modules)
            {
                module.StartServices(container);
            }

            return container;
        }

        /// <summary>
        /// What 016's ApplicationModule (first in the bootstrapper's list) does in its Initialize with the file type
        /// settings pages and file type creators: registers them from the *Filters.UI*.dll files beside the executable. The host does it
        /// until 016 is in the build.
        /// </summary>
        private static void LoadFiltersUI(IContainer container)
        {
            foreach (var dll in Directory.GetFiles(AppContext.BaseDirectory, "*Filters.UI*.dll"))
            {
                System.Reflection.Assembly assembly;
                try
                {
                    assembly = System.Reflection.Assembly.LoadFrom(dll);
                }
                catch (Exception)
                {
                    continue;
                }
                container.RegisterAllDisposable<IFilterSettingsPage>(assembly, Lifestyle.Transient);
                container.RegisterAllDisposable<Garletor.FileTypeSupport.Framework.IntegrationApi.IFileTypeCreator>(assembly, Lifestyle.Transient);
            }
        }
    }
}
