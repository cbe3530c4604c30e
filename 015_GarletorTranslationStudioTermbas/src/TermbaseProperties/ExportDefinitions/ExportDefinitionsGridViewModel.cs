/*
 * Configures the shared catalog grid for export definitions. It fixes the catalog object type, the
 * import and export dialog titles and the type name shown to the user, and takes its rows from the
 * termbase's export definitions.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Terminology.Common.Enums;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Database.Models;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.ExportDefinitions
{
    public class ExportDefinitionsGridViewModel : CatalogGridViewModel
    {
        public ExportDefinitionsGridViewModel(IStudioWindow studioWindow, ISQLFileBasedTermbase termbase,
            ILogger logger, IMessageService messageService, ICatalogImporter catalogImporter,
            ICatalogExporter catalogExporter) : base(studioWindow, termbase, logger, messageService, catalogImporter,
            catalogExporter)
        {
        }

        protected override ObjectType CatalogObjectType => ObjectType.ExportDefinition;

        protected override string ImportDialogTitle =>
            StringResources.TermbaseManager_TermbaseSetup_ExportDefinitions_ImportTitle;

        protected override string ExportDialogTitle =>
            StringResources.TermbaseManager_TermbaseSetup_ExportDefinitions_ExportTitle;

        /// <summary>
        /// The grid's commands are hidden for this catalog type.
        /// </summary>
        public override bool AreCommandsVisible => false;

        protected override string CatalogTypeName =>
            StringResources.TermbaseManager_TermbaseSetup_ExportDefinitions_CatalogTypeName;

        /// <summary>
        /// Each call asks the termbase for its current list; nothing is cached here.
        /// </summary>
        public override List<MtCatalog> GetCatalogs() => Termbase.GetExportDefinitions();
    }
}
