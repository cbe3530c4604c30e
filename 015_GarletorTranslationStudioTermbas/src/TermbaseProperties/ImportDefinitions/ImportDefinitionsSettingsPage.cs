/*
 * Hosts the import-definitions page of the termbase properties. GetControl lazily creates a
 * catalog grid bound to an import-definitions grid model, then loads it through ResetToDefaults.
 * Later resets reload the model's data in place instead of rebuilding the control.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement;
using Garletor.TranslationStudio.TermbaseManager.Controls;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.ImportDefinitions
{
	public class ImportDefinitionsSettingsPage : AbstractTermbaseSettingsPage
	{
		private CatalogGridView _control;
		/// <summary>
		/// Typed as the base grid model, but once GetControl has run it holds the
		/// import-definitions model created there.
		/// </summary>
		private CatalogGridViewModel _viewModel;
		private readonly IStudioWindow _studioWindow;
		private readonly IMessageService _messageService;
		private readonly ILogger<ImportDefinitionsSettingsPage> _logger;
		private readonly ICatalogImporter _catalogImporter;
		private readonly ICatalogExporter _catalogExporter;

		public ImportDefinitionsSettingsPage(IStudioWindow studioWindow, IMessageService messageService, 
			ILogger<ImportDefinitionsSettingsPage> logger, ICatalogImporter catalogImporter, ICatalogExporter catalogExporter)
		{
			_studioWindow = studioWindow;
			_messageService = messageService;
			_logger = logger;
			_catalogImporter = catalogImporter;
			_catalogExporter = catalogExporter;
		}

		public override object GetControl()
		{
			if (_control == null)
			{
				_viewModel = new ImportDefinitionsGridViewModel(_studioWindow, Termbase, _logger, _messageService, _catalogImporter, _catalogExporter);
				_control = new CatalogGridView
				{
					DataContext = _viewModel
				};
				ResetToDefaults();
			}

			return _control;
		}

		public override void ResetToDefaults()
		{
			// Checking the control is enough: the model is assigned just before the control, so it
			// is set whenever the control is.
			if (_control == null || Termbase == null)
			{
				return;
			}
			
			_viewModel.LoadData();
		}

		/// <summary>
		/// Releases nothing, so the control and model survive and GetControl keeps returning the
		/// same control.
		/// </summary>
		public override void Dispose()
		{
		}
	}
}
