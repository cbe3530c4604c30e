/*
 * Configures the shared catalog grid for layouts. It forwards its dependencies to
 * CatalogGridViewModel and supplies the layout-specific object type, dialog titles and type name
 * through overridden properties. It answers GetCatalogs by asking the termbase for its layouts.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Database.Models;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;
using Garletor.TranslationStudio.Terminology.Common.Enums;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.Layouts;

public class LayoutsGridViewModel : CatalogGridViewModel
{
    /// <summary>
    /// All six dependencies go unchanged to the base constructor, and this class keeps no state of
    /// its own.
    /// </summary>
    public LayoutsGridViewModel(
        IStudioWindow studioWindow,
        ISQLFileBasedTermbase termbase,
        ILogger logger,
        IMessageService messageService,
        ICatalogImporter catalogImporter,
        ICatalogExporter catalogExporter) :
        base(studioWindow, termbase, logger, messageService,  catalogImporter, catalogExporter)
    {}

    // Abstract method implementations
    protected override ObjectType CatalogObjectType => ObjectType.Layout;

    protected override string ImportDialogTitle => StringResources.TermbaseManager_TermbaseSetup_Layouts_ImportTitle;

    protected override string ExportDialogTitle => StringResources.TermbaseManager_TermbaseSetup_Layouts_ExportTitle;

    protected override string CatalogTypeName => StringResources.TermbaseManager_TermbaseSetup_Layouts_CatalogTypeName;

    /// <summary>
    /// No copy is kept here, so each call asks the termbase again and returns whatever list
    /// GetLayouts gives back.
    /// </summary>
    public override List<MtCatalog> GetCatalogs()
    {
        return Termbase.GetLayouts();
    }
}
