/*
 * Supplies the import-definition details for a shared catalog grid model. It fixes the catalog
 * object type, the dialog titles and the type name, hides the grid's commands, and reads its
 * catalogs from the termbase's import definitions. Everything else is inherited unchanged.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Terminology.Common.Enums;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Database.Models;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.ImportDefinitions
{
	public class ImportDefinitionsGridViewModel : CatalogGridViewModel
	{
		public ImportDefinitionsGridViewModel(IStudioWindow studioWindow, ISQLFileBasedTermbase termbase,
			ILogger logger, IMessageService messageService, ICatalogImporter catalogImporter, ICatalogExporter catalogExporter)
			: base(studioWindow, termbase, logger, messageService, catalogImporter, catalogExporter)
		{
		}

		protected override ObjectType CatalogObjectType => ObjectType.ImportDefinition;

		protected override string ImportDialogTitle
			=> StringResources
				.TermbaseManager_TermbaseSetup_ImportDefinitions_ImportTitle;

		protected override string ExportDialogTitle
			=> StringResources
				.TermbaseManager_TermbaseSetup_ImportDefinitions_ExportTitle;

		/// <summary>
		/// A constant false: nothing about the termbase or the context can turn the commands on
		/// from here.
		/// </summary>
		public override bool AreCommandsVisible => false;

		protected override string CatalogTypeName
			=> StringResources.TermbaseManager_TermbaseSetup_ImportDefinitions_CatalogTypeName;

		public override List<MtCatalog> GetCatalogs()
		{
			// Asks the termbase on every call; this class keeps no cached list of its own.
			return Termbase.GetImportDefinitions();
		}
	}
}
