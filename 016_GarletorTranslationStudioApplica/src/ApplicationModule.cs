/*
 * Registers the product definition, plugin state handler, main window, project management, service
 * operator, logger factory and command bar services in the DI container. It then scans the
 * application's base directory for assemblies whose file names match the Filters UI pattern and
 * registers their filter settings pages and file type creators. Initialize does all the work;
 * MinimumAPIFunctionality and StartServices are empty.
 */
using System;
using System.IO;
using Filters.UI.Common.Shared;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.IntegrationApi.Internal;
using Garletor.Desktop.IntegrationApi.Internal.Adaptors;
using Garletor.Desktop.Platform;
using Garletor.Core.PluginFramework;
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement;

namespace Garletor.TranslationStudio.Application
{
	internal class ApplicationModule : IModule
	{
		#region IModule
		public void Initialize(IContainer container)
		{
			container.Register<IProduct, TranslationStudioProduct>();
			container.Register<IPluginStateHandler, TranslationStudioProductPluginStateHandler>();
			// Registrations given Lifestyle.Singleton share one instance for every resolution; the
			// unqualified ones use whatever lifestyle the container applies by default.
			container.Register<IStudioWindowForm, StudioWindowForm>(Lifestyle.Singleton);
			container.Register<IProjectManagementService, ProjectManagementService>(Lifestyle.Singleton);
			container.Register<IServiceOperator, ServiceOperator>(Lifestyle.Singleton);
			container.Register<IPluginLoggerFactory, PluginLoggerFactory>(Lifestyle.Singleton);
			container.Register<IPluginCommandBarItemsProvider, PluginCommandBarItemProvider>(Lifestyle.Singleton);
			container.Register<IExternalCommandLineBuilder, ExternalCommandLineBuilder>();
			LoadFiltersUI(container);
		}

		public void MinimumAPIFunctionality(IContainer container)
		{
		}

		public void StartServices(IContainer container)
		{
		}
		#endregion
		/// <summary>
		/// A DLL that fails to load is skipped, so one bad assembly does not stop registration from
		/// the others; if no file matches, nothing is registered.
		/// </summary>
		private void LoadFiltersUI(IContainer container)
		{
			string[] dlls = Directory.GetFiles(AppContext.BaseDirectory, "*Filters.UI*.dll");
			foreach (string dll in dlls)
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

				// Both interface types are registered from each loaded assembly with a transient
				// lifestyle, so every resolution gets a new instance.
				container.RegisterAllDisposable<IFilterSettingsPage>(assembly, Lifestyle.Transient);
				container.RegisterAllDisposable<FileTypeSupport.Framework.IntegrationApi.IFileTypeCreator>(assembly, Lifestyle.Transient);
			}
		}
	}
}
