/*
 * View model behind the general termbase page. Its string properties and IsMetadataEditable have
 * no logic of their own; they only store values and raise change notices for the view. The only
 * behaviour is the export command. It asks for a target file with a Windows Forms save dialog
 * owned by the studio window, then passes that path to the catalog exporter. The command is
 * available only when a termbase was given to the constructor.
 */
using System;
using System.Windows.Forms;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.Terminology.Common.Enums;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.GeneralSettings
{
	/// <summary>
	/// The termbase's name, description and copyright (editable) and what is known of its file and
	/// content; the termbase definition can be exported to a file.
	/// </summary>
	public class GeneralTermbaseSettingsViewModel : ViewModelBase
	{
		private readonly IStudioWindow _studioWindow;
		private readonly ICatalogExporter _catalogExporter;
		private readonly ILogger _logger;
		private readonly ISQLFileBasedTermbase _termbase;

		public GeneralTermbaseSettingsViewModel(IStudioWindow studioWindow, ICatalogExporter catalogExporter, ILogger logger, ISQLFileBasedTermbase termbase)
		{
			_studioWindow = studioWindow;
			_catalogExporter = catalogExporter;
			_logger = logger;
			_termbase = termbase;
			// The termbase is fixed at construction, so the command stays enabled or disabled for
			// the whole life of the view model.
			ExportTermbaseDefinitionCommand = new RelayCommand(ExportTermbaseDefinition, () => _termbase != null);
		}

		public string TermbaseName { get => Get(() => TermbaseName); set => Set(() => TermbaseName, value); }

		public string TermbaseDescription { get => Get(() => TermbaseDescription); set => Set(() => TermbaseDescription, value); }

		public string TermbaseCopyright { get => Get(() => TermbaseCopyright); set => Set(() => TermbaseCopyright, value); }

		public string TermbaseLocation { get => Get(() => TermbaseLocation); set => Set(() => TermbaseLocation, value); }

		public string CreatedBy { get => Get(() => CreatedBy); set => Set(() => CreatedBy, value); }

		public string CreationDate { get => Get(() => CreationDate); set => Set(() => CreationDate, value); }

		public string Languages { get => Get(() => Languages); set => Set(() => Languages, value); }

		public string TermsCount { get => Get(() => TermsCount); set => Set(() => TermsCount, value); }

		public string EntriesCount { get => Get(() => EntriesCount); set => Set(() => EntriesCount, value); }

		public bool IsMetadataEditable { get => Get(() => IsMetadataEditable); set => Set(() => IsMetadataEditable, value); }

		public ICommand ExportTermbaseDefinitionCommand { get; }

		private void ExportTermbaseDefinition()
		{
			// The filter uses the dialog's 'label|pattern' form, built from the resource label and
			// this extension, so only files of that type are listed.
			var extension = CatalogHelper.GetExpectedExtension(ObjectType.TermbaseDefinition);
			// The dialog offers the termbase name as the file name, and using disposes it after it
			// closes, whether or not a file was chosen.
			using (var dialog = new SaveFileDialog
			{
				Title = StringResources.TermbaseManager_GeneralSettings_ExportTermbaseDefinition,
				Filter = StringResources.TermbaseManager_TermbaseSetup_TermbaseDefinition_CatalogTypeName + " (*" + extension + ")|*" + extension,
				FileName = TermbaseName,
				OverwritePrompt = true
			})
			{
				// The studio window owns the dialog; on Cancel nothing is exported.
				if (dialog.ShowDialog(_studioWindow.NativeWindow) == DialogResult.OK)
				{
					try
					{
						// The export runs synchronously on the calling thread.
						_catalogExporter.Export(_termbase, 0, dialog.FileName, ObjectType.TermbaseDefinition);
					}
					catch (Exception ex)
					{
						// Export errors are only logged; no message is shown to the user from
						// here.
						_logger.LogError(ex, "Error exporting the termbase definition.");
					}
				}
			}
		}
	}
}
