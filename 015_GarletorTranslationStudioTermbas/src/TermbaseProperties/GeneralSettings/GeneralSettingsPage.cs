using System;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.GeneralSettings
{
	public class GeneralSettingsPage : AbstractTermbaseSettingsPage
	{
		private GeneralTermbaseSettingsView _view;
		private GeneralTermbaseSettingsViewModel _viewModel;
		private readonly IMessageService _messageService;
		private readonly IFile _file;
		private readonly IStudioWindow _studioWindow;
		private readonly ICatalogExporter _catalogExporter;
		private readonly ILogger<GeneralSettingsPage> _logger;

		public GeneralSettingsPage(IMessageService messageService, IFile file, IStudioWindow studioWindow, 
			ICatalogExporter catalogExporter, ILogger<GeneralSettingsPage> logger)
		{
			_messageService = messageService;
			_file = file;
			_studioWindow = studioWindow;
			_catalogExporter = catalogExporter;
			_logger = logger;
		}

		public override object GetControl()
		{
			if (_view == null)
			{
				// Built only on first call; the view model gets this page's typed logger, so its
				// log entries carry this page's category.
				_viewModel = new GeneralTermbaseSettingsViewModel(_studioWindow, _catalogExporter, _logger, Termbase);
				_view = new GeneralTermbaseSettingsView
				{
					DataContext = _viewModel
				};

				// Honor ReadOnly context by disabling metadata editing
				_viewModel.IsMetadataEditable = !Context.ReadOnly;
				// ResetToDefaults does nothing while the model is null, so this is the first point
				// where it can fill the new model.
				ResetToDefaults();
			}

			return _view;
		}

		public override void ResetToDefaults()
		{
			if (_viewModel == null || Termbase == null)
			{
				return;
			}
			// Termbase name
			_viewModel.TermbaseName = Termbase.TbName ?? string.Empty;

			// descriptions
			_viewModel.TermbaseDescription = Termbase.GetTermbaseDescription();
			_viewModel.TermbaseCopyright = Termbase.GetTermbaseCopyright();

			// Location
			var filePath = Termbase.FilePath;
			// Shows the folder, not the file: a path C:\Data\terms.db yields C:\Data.
			_viewModel.TermbaseLocation = !string.IsNullOrEmpty(filePath) ? 
				Path.GetDirectoryName(filePath) : string.Empty;

			// File info
			var exists = _file.Exists(filePath);
			if (exists)
			{
				_viewModel.CreatedBy = _file.GetOwner(filePath);
				var fileInfo = _file.FileInfo(filePath);
				// Invariant culture keeps the date text the same whatever the user's regional
				// settings.
				_viewModel.CreationDate = fileInfo.Exists ? 
					fileInfo.CreationDate.ToString(CultureInfo.InvariantCulture) : string.Empty;
			}
			else
			{
				_viewModel.CreatedBy = string.Empty;
				_viewModel.CreationDate = string.Empty;
			}

			// Languages
			var terminologyProvider = Context?.TermbaseManagementObject?.TerminologyProvider;
			if (terminologyProvider?.Definition?.Languages != null)
			{
				var languageNames = terminologyProvider.Definition.Languages
					.Select(l => l.Name);
				// Names are joined in the order the definition lists them; two languages give text
				// such as "English, German".
				_viewModel.Languages = string.Join(", ", languageNames);
			}
			else
			{
				_viewModel.Languages = string.Empty;
			}

			// Terms count
			_viewModel.TermsCount = Termbase.GetTermsCount().ToString(CultureInfo.InvariantCulture);

			// Entries count
			_viewModel.EntriesCount = Termbase.GetEntriesCount().ToString(CultureInfo.InvariantCulture);
		}

		public override bool ValidateInput()
		{
			// Validate name using ViewModel rule
			if (!ValidateTermbaseName())
			{
				return false;
			}
			return true;
		}

		public override void Save()
		{
			// A read-only context returns before validation, so nothing is checked or written and
			// no message is shown.
			if (_viewModel == null || Termbase == null || Context.ReadOnly)
			{
				return;
			}

			if (!ValidateTermbaseName())
			{
				return; // keep dialog open
			}

			// persist fields
			var newName = _viewModel.TermbaseName?.Trim() ?? string.Empty;
			var newDesc = _viewModel.TermbaseDescription ?? string.Empty;
			var newCopyright = _viewModel.TermbaseCopyright ?? string.Empty;
	
			try
			{
				Termbase.UpdateTermbaseMetadata(newName, newDesc, newCopyright);

				// update termbase list bindings
				if (Context.TermbaseManagementObject.TerminologyProvider is SQLiteFileBasedTerminologyProvider tp)
				{
					tp.Name = newName;
				}
			}
			catch (Exception ex)
			{
				// surface error and rethrow to prevent dialog from closing
				_messageService?.ShowError(string.Format(CultureInfo.InvariantCulture,
					StringResources.TermbaseManager_GeneralSettings_Error_SaveMetadata, ex.Message));
				throw;
			}
		}

		private bool ValidateTermbaseName()
		{
			if (_viewModel == null)
			{
				return false;
			}
			var name = _viewModel.TermbaseName;
			if (string.IsNullOrWhiteSpace(name))
			{
				_messageService?.ShowInformation(StringResources.TermbaseManager_GeneralSettings_Error_NameEmpty);
				return false;
			}
			// Allows only ASCII letters, digits, whitespace, hyphen and underscore: "Terms_A-1"
			// matches, while "Café" fails on the é and "Terms.v2" fails on the dot.
			var pattern = "^[a-zA-Z0-9\\s\\-_]+$";
			if (!Regex.IsMatch(name, pattern))
			{
				_messageService?.ShowInformation(StringResources.TermbaseManager_GeneralSettings_Error_InvalidCharacters);
				return false;
			}
			return true;
		}

		public override void Dispose()
		{
			// Only drops the references; a later GetControl call builds a new view and model from
			// scratch.
			_view = null;
			_viewModel = null;
		}
	}
}
