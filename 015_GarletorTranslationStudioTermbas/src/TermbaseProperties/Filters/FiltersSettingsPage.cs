/*
 * Two classes for the filters settings page. FiltersGridViewModel gives the shared
 * CatalogGridViewModel its filter-specific values: the object type, dialog titles, type name and
 * the filter list taken from the termbase. FiltersSettingsPage creates that view model and a
 * CatalogGridView once, on its first GetControl call, and passes the services from its constructor
 * straight on to the grid. Loading happens through ResetToDefaults, which needs both the control
 * and a termbase.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Terminology.Common.Enums;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Database.Models;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;
using Garletor.TranslationStudio.TermbaseManager.Controls;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.Filters
{
    /// <summary>
    /// Grid view model for filters; the base class handles import, export and display.
    /// </summary>
    public class FiltersGridViewModel : CatalogGridViewModel
    {
        public FiltersGridViewModel(IStudioWindow studioWindow, ISQLFileBasedTermbase termbase, ILogger logger, IMessageService messageService, ICatalogImporter catalogImporter, ICatalogExporter catalogExporter)
            : base(studioWindow, termbase, logger, messageService, catalogImporter, catalogExporter)
        {
        }

        /// <summary>
        /// The base grid handles any catalog kind; this override selects filters.
        /// </summary>
        protected override ObjectType CatalogObjectType => ObjectType.Filter;

        /// <summary>
        /// The titles and the type name are read from string resources on each access.
        /// </summary>
        protected override string ImportDialogTitle => StringResources.TermbaseManager_TermbaseSetup_Filters_ImportTitle;
        protected override string ExportDialogTitle => StringResources.TermbaseManager_TermbaseSetup_Filters_ExportTitle;
        protected override string CatalogTypeName => StringResources.TermbaseManager_TermbaseSetup_Filters_CatalogTypeName;

        public override List<MtCatalog> GetCatalogs()
        {
            // Each call asks the termbase for its current filters; nothing is cached here.
            return Termbase.GetFilters();
        }
    }

    /// <summary>
    /// Settings page that shows the termbase's filters in the shared catalog grid.
    /// </summary>
    public class FiltersSettingsPage : AbstractTermbaseSettingsPage
    {
        private CatalogGridView _control;
        /// <summary>
        /// Declared as the base type, since the page only calls LoadData on it.
        /// </summary>
        private CatalogGridViewModel _viewModel;

        private readonly IStudioWindow _studioWindow;
        private readonly IMessageService _messageService;
        private readonly ILogger<FiltersSettingsPage> _logger;
        private readonly ICatalogImporter _catalogImporter;
        private readonly ICatalogExporter _catalogExporter;

        public FiltersSettingsPage(IStudioWindow studioWindow, IMessageService messageService, ILogger<FiltersSettingsPage> logger, ICatalogImporter catalogImporter, ICatalogExporter catalogExporter)
        {
            _studioWindow = studioWindow;
            _messageService = messageService;
            _logger = logger;
            _catalogImporter = catalogImporter;
            _catalogExporter = catalogExporter;
        }

        public override object GetControl()
        {
            if (_control is null)
            {
                // Termbase is read once, here. The grid keeps the instance it got, even if the
                // page's Termbase changes later.
                _viewModel = new FiltersGridViewModel(_studioWindow, Termbase, _logger, _messageService, _catalogImporter, _catalogExporter);
                _control = new CatalogGridView
                {
                    DataContext = _viewModel
                };
                // The grid is filled right after it is created; later GetControl calls return the
                // same control without reloading.
                ResetToDefaults();
            }

            return _control;
        }

        public override void ResetToDefaults()
        {
            // The check is on the control, so a reset before GetControl does nothing. The view
            // model is set whenever the control is.
            if (_control is null || Termbase is null)
            {
                return;
            }

            _viewModel.LoadData();
        }

        public override void Dispose()
        {
        }
    }
}
