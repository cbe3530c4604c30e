/*
 * Shows a termbase's input models as a catalog grid on a settings page. The page builds the grid
 * view and its view model on first request, and the view model fits the shared catalog grid base
 * to input models by giving the object type, dialog texts and catalog list. Reloading goes through
 * ResetToDefaults, which acts only once the control exists and a termbase is set.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Terminology.Common.Enums;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Database.Models;
using Garletor.TranslationStudio.TermbaseManager.Controls;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.InputModels
{
    /// <summary>
    /// Supplies only the input-model specifics below; everything else comes from
    /// CatalogGridViewModel.
    /// </summary>
    public class InputModelsGridViewModel : CatalogGridViewModel
    {
        public InputModelsGridViewModel(IStudioWindow studioWindow, Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces.ISQLFileBasedTermbase termbase, ILogger logger, IMessageService messageService, ICatalogImporter catalogImporter, ICatalogExporter catalogExporter)
            : base(studioWindow, termbase, logger, messageService, catalogImporter, catalogExporter)
        {
        }

        protected override ObjectType CatalogObjectType => ObjectType.InputModel;

        protected override string ImportDialogTitle => StringResources.TermbaseManager_TermbaseSetup_InputModels_ImportTitle;
        protected override string ExportDialogTitle => StringResources.TermbaseManager_TermbaseSetup_InputModels_ExportTitle;
        protected override string CatalogTypeName => StringResources.TermbaseManager_TermbaseSetup_InputModels_CatalogTypeName;

        /// <summary>
        /// Nothing is cached here, so each call asks the termbase again.
        /// </summary>
        public override List<MtCatalog> GetCatalogs()
        {
            return Termbase.GetInputModels();
        }
    }

    public class InputModelsSettingsPage : AbstractTermbaseSettingsPage
    {
        /// <summary>
        /// Null until the first GetControl call, which creates it together with _viewModel;
        /// ResetToDefaults uses this to tell whether the page has been shown.
        /// </summary>
        private CatalogGridView _control;
        private CatalogGridViewModel _viewModel;

        private readonly IStudioWindow _studioWindow;
        private readonly IMessageService _messageService;
        private readonly ILogger<InputModelsSettingsPage> _logger;
        private readonly ICatalogImporter _catalogImporter;
        private readonly ICatalogExporter _catalogExporter;

        public InputModelsSettingsPage(IStudioWindow studioWindow, IMessageService messageService, ILogger<InputModelsSettingsPage> logger, ICatalogImporter catalogImporter, ICatalogExporter catalogExporter)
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
                // The page's typed logger goes on as a plain ILogger, so the view model logs under
                // this page's category.
                _viewModel = new InputModelsGridViewModel(_studioWindow, Termbase, _logger, _messageService, _catalogImporter, _catalogExporter);

                _control = new CatalogGridView()
                {
                    DataContext = _viewModel
                };

                // Runs after _control is assigned, so the guard in ResetToDefaults passes and the
                // grid fills on first display; called earlier, it would return without loading.
                ResetToDefaults();
            }

            return _control;
        }

        public override void ResetToDefaults()
        {
            // Before the first GetControl there is no view model to load into, and without a
            // termbase there is nothing to load.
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
