/*
 * Registers the termbase manager's services, docking view, actions, settings category and the
 * import, export and migration wizards in the host container, then shares the management service
 * with plug-ins and starts it. Initialize does all registration, so it has to run before
 * StartServices or RegisterPublicTypes' delegate resolve the service. StartServices resolves the
 * singleton, publishes it through GlobalServices and calls Start. RegisterPublicTypes forwards
 * plug-in requests to that same internal instance instead of building a second one.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Settings;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.TranslationStudio.TermbaseManager.Actions;
using Garletor.TranslationStudio.TermbaseManager.Api;
using Garletor.TranslationStudio.TermbaseManager.ExportWizard;
using Garletor.TranslationStudio.TermbaseManager.ExportWizard.Data;
using Garletor.TranslationStudio.TermbaseManager.ExportWizard.ExportJobPage;
using Garletor.TranslationStudio.TermbaseManager.ImportWizard;
using Garletor.TranslationStudio.TermbaseManager.ImportWizard.Data;
using Garletor.TranslationStudio.TermbaseManager.ImportWizard.ImportJobPage;
using Garletor.TranslationStudio.TermbaseManager.Repository;
using Garletor.TranslationStudio.TermbaseManager.Services;
using Garletor.TranslationStudio.TermbaseManager.TermbaseMigrationWizard;
using Garletor.TranslationStudio.TermbaseManager.TermbaseProperties;
using Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.EntryStructure;

namespace Garletor.TranslationStudio.TermbaseManager
{
    /// <summary>
    /// Implements both the module contract for internal registration and startup and the public
    /// exporter contract that lets plug-ins reach the management service.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class TermbaseManagerModule : IModule, IPublicExporterModule
    {
        public void Initialize(IContainer container)
        {
            // Used by RegisterAll at the end of Initialize, which scans this assembly for action
            // metadata and settings category metadata types.
            var executingAssembly = typeof(TermbaseManagerModule).Assembly;

            // The management service is a singleton: the instance StartServices starts (and so
            // opens the repository of) is the one the actions, the view and the plug-ins get.
            container.Register<ITermbaseRepositoryFactory, TermbaseRepositoryFactory>(Lifestyle.Transient);
            container.Register<ITermbaseManagementService, TermbaseManagementService>(Lifestyle.Singleton);

            // Transient, so each time the view collection is resolved, a new TermbaseManagerView
            // is built with its own explorer bar control.
            container.AppendCollection<IView, TermbaseManagerView>(Lifestyle.Transient);

            // The view's ribbon group and context menu refer to these actions by strings equal to
            // their class names.
            container.AppendCollection<IAction, OpenTermbaseAction>();
            container.AppendCollection<IAction, CreateTermbaseAction>();
            container.AppendCollection<IAction, RemoveTermbaseAction>();
            container.AppendCollection<IAction, ImportTermsAction>();
            container.AppendCollection<IAction, ExportTermsAction>();
            container.AppendCollection<IAction, MigrateMultiTermTermbaseAction>();
            container.AppendCollection<IAction, MigrateDrarovexTermbaseAction>();
            container.AppendCollection<IAction, TermbaseSettingsAction>();


            // Singleton and disposable, so the same category instance is handed out each time;
            // TermbaseSetupPageCategoryInfo names this type as its SettingsPageCategoryType.
            container.AppendDisposableCollection<ISettingsPageCategory, TermbaseSetupPageCategory>(Lifestyle.Singleton);
            container.Register<INodeTreeHelper, NodeTreeHelper>(Lifestyle.Transient);

            // Each wizard follows the same pattern: its pages are registered for its data type,
            // and a singleton factory or launcher opens it. A job request factory for the same
            // data type then turns the finished wizard data into a job.
            container.RegisterWizardPages<IWizardPageGenericViewModel<TermbaseMigrationWizardData>>(this);
            container.Register<ITermbaseMigrationWizardWizardFactory, TermbaseMigrationWizardFactory>(Lifestyle.Singleton);
            container.Register<IJobRequestFactory<TermbaseMigrationWizardData>, MigrateTermbaseJobRequestFactory>();

            // The import wizard, keyed on ImportTermsWizardData.
            container.RegisterWizardPages<IWizardPageGenericViewModel<ImportTermsWizardData>>(this);
            container.Register<IImportTermsDialogLauncher, ImportTermsDialogLauncher>(Lifestyle.Singleton);
            container.Register<IJobRequestFactory<ImportTermsWizardData>, ImportTermsJobRequestFactory>();

            // The export wizard, keyed on ExportTermsWizardData; the concepts reader and file
            // relocator below are also registered for it.
            container.RegisterWizardPages<IWizardPageGenericViewModel<ExportTermsWizardData>>(this);
            container.Register<IExportTermsDialogLauncher, ExportTermsDialogLauncher>(Lifestyle.Singleton);
            container.Register<IJobRequestFactory<ExportTermsWizardData>, ExportTermsJobRequestFactory>();
            container.Register<ITermbaseConceptsReader, TermbaseConceptsReader>();
            container.Register<IExportFileRelocator, ExportFileRelocator>();

            // Picks up metadata classes by scanning the assembly rather than listing them, so
            // TermbaseSetupPageCategoryInfo is registered here.
            container.RegisterAll<IActionMetaData>(executingAssembly);
            container.RegisterAll<ISettingsPageCategoryMetadata>(executingAssembly);
        }

        /// <summary>
        /// Registers nothing in the container it is given.
        /// </summary>
        public void MinimumAPIFunctionality(IContainer container)
        {
        }

        public void RegisterPublicTypes(IContainer internalContainer, IPluginContainer pluginContainer)
        {
            // The delegate runs only when the plug-in container first resolves the service; it
            // hands on the internal singleton.
            pluginContainer.Register<ITermbaseManagementService>(() =>
            {
                return internalContainer.GetInstance<ITermbaseManagementService>();
            }, MideLix.API.Lifestyle.Singleton);
        }

        public void StartServices(IContainer container)
        {
            // The instance registered with GlobalServices is the same one started here, and the
            // one handed to plug-ins.
            var termbaseManagementService = container.GetInstance<ITermbaseManagementService>();
            GlobalServices.Context.RegisterService(termbaseManagementService);
            termbaseManagementService.Start();
        }
    }
}
