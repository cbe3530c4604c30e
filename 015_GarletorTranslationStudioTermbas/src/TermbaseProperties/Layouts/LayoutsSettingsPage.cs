/*
 * Hosts the layouts catalog grid as a termbase settings page. The first GetControl call builds a
 * LayoutsGridViewModel from the injected services and the page's current Termbase, wraps it in a
 * CatalogGridView and loads its data. Later calls return that same view. ResetToDefaults reloads
 * through the view model, so it does nothing until GetControl has run.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Microsoft.Extensions.Logging;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement;
using Garletor.TranslationStudio.TermbaseManager.Controls;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.Layouts
{
    public class LayoutsSettingsPage : AbstractTermbaseSettingsPage
    {
        private CatalogGridView _control;
        /// <summary>
        /// Typed as the base grid view model, because only LoadData is called on it here.
        /// </summary>
        private CatalogGridViewModel _viewModel;

        // Dependencies
        private readonly IStudioWindow _studioWindow;
        private readonly IMessageService _messageService;
        private readonly ILogger<LayoutsSettingsPage> _logger;
        private readonly ICatalogImporter _catalogImporter;
        private readonly ICatalogExporter _catalogExporter;

        public LayoutsSettingsPage(
            IStudioWindow studioWindow,
            IMessageService messageService,
            ILogger<LayoutsSettingsPage> logger,
            ICatalogImporter catalogImporter,
            ICatalogExporter catalogExporter)
        {
            _studioWindow = studioWindow;
            _messageService = messageService;
            _logger = logger;
            _catalogImporter = catalogImporter;
            _catalogExporter = catalogExporter;
        }

        #region ISettingsPage Members

        public override object GetControl()
        {
            if (_control == null)
            {
                // Termbase is read at this moment, so the view model receives the termbase as it
                // stands when the control is first requested.
                _viewModel = new LayoutsGridViewModel(_studioWindow, Termbase, _logger, _messageService, _catalogImporter, _catalogExporter);
                _control = new CatalogGridView
                {
                    DataContext = _viewModel
                };

                // Runs only on first creation, so the grid is filled before the view is first
                // returned.
                ResetToDefaults();
            }

            return _control;
        }

        public override void ResetToDefaults()
        {
            // Returns early when called before GetControl or without a termbase, leaving the grid
            // as it is.
            if (_viewModel == null || Termbase == null)
                return;

            // Use the ViewModel's built-in data loading
            _viewModel.LoadData();
        }

        public override void Dispose()
        {
            
        }

        #endregion
    }
}
