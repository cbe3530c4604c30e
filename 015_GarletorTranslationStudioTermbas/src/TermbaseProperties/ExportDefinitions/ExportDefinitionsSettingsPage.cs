/*
 * Provides the export-definitions page of the termbase settings. On the first request it builds a
 * catalog grid view bound to an export-definitions view model and loads it. Later requests return
 * that same view without reloading.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement;
using Garletor.TranslationStudio.TermbaseManager.Controls;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.ExportDefinitions
{
    public class ExportDefinitionsSettingsPage : AbstractTermbaseSettingsPage
    {
        private CatalogGridView _control;
        private CatalogGridViewModel _viewModel;
        private readonly IStudioWindow _studioWindow;
        private readonly IMessageService _messageService;
        private readonly ILogger<ExportDefinitionsSettingsPage> _logger;
        private readonly ICatalogImporter _catalogImporter;
        private readonly ICatalogExporter _catalogExporter;

        public ExportDefinitionsSettingsPage(IStudioWindow studioWindow, IMessageService messageService,
            ILogger<ExportDefinitionsSettingsPage> logger, ICatalogImporter catalogImporter,
            ICatalogExporter catalogExporter)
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
                // The view model is given the Termbase that is set at this first call and keeps it
                // for the life of the page.
                _viewModel = new ExportDefinitionsGridViewModel(_studioWindow, Termbase, _logger,
                    _messageService, _catalogImporter, _catalogExporter);
                _control = new CatalogGridView
                {
                    DataContext = _viewModel
                };

                // Loading happens only here, on creation, so a reload later needs an explicit
                // ResetToDefaults call.
                ResetToDefaults();
            }

            return _control;
        }

        public override void ResetToDefaults()
        {
            // _viewModel is set together with _control, so this guards against use before
            // GetControl and against a page without a termbase.
            if (_control is null || Termbase is null)
            {
                return;
            }

            _viewModel.LoadData();
        }

        /// <summary>
        /// _control and _viewModel stay set, so a later GetControl returns the same view.
        /// </summary>
        public override void Dispose()
        {
        }
    }
}
