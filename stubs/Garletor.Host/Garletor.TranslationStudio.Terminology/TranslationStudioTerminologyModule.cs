// Stand-in for the studio's terminology module: registers the file termbase engine, its importer, exporter and
// catalog import/export, the create-termbase wizard and the terminology provider manager.
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Factory.Interfaces;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;

namespace Garletor.TranslationStudio.Terminology
{
    public class TranslationStudioTerminologyModule : IModule
    {
        public void Initialize(IContainer container)
        {
            container.Register<ISQLFileBasedTermbase, SQLFileBasedTermbase>(Lifestyle.Transient);
            container.Register<ISQLiteImporterFactory, SQLiteImporterFactory>(Lifestyle.Singleton);
            container.Register<ISQLiteExporterFactory, SQLiteExporterFactory>(Lifestyle.Singleton);
            container.Register<ICatalogImporter, CatalogImporter>(Lifestyle.Singleton);
            container.Register<ICatalogExporter, CatalogExporter>(Lifestyle.Singleton);
            container.Register<ICreateFileBasedDialogLauncher, CreateFileBasedDialogLauncher>(Lifestyle.Singleton);
            container.Register<ITerminologyProviderManager>(() => TerminologyProviderManager.Instance);
        }

        public void MinimumAPIFunctionality(IContainer container)
        {
        }

        public void StartServices(IContainer container)
        {
        }
    }
}
