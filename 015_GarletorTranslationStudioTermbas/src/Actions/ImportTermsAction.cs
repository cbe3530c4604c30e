/*
 * Opens the import-terms wizard for the selected termbase. The command is enabled only when the
 * selected termbase is a file termbase whose file exists. The constructor subscribes to the
 * management service's selection event and also evaluates the state once, so a selection made
 * before construction is reflected. Execute re-checks the same conditions, since the file may
 * disappear after the enabled check, and shows an information, warning or error message for each
 * failed check. Any exception is reported as an error message.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.TermbaseManager.Api;
using Garletor.TranslationStudio.TermbaseManager.ImportWizard;

namespace Garletor.TranslationStudio.TermbaseManager.Actions
{
	[Shortcut(Keys.I | Keys.Shift | Keys.Alt)]
	internal class ImportTermsAction : AbstractAction
	{
		private readonly ITermbaseManagementService _termbaseManagementService;
		private readonly IMessageService _messageService;
		private readonly IImportTermsDialogLauncher _importDialogLauncher;

		public ImportTermsAction(ITermbaseManagementService termbaseManagementService, IMessageService messageService, IImportTermsDialogLauncher importDialogLauncher)
		{
			_termbaseManagementService = termbaseManagementService;
			_messageService = messageService;
			_importDialogLauncher = importDialogLauncher;

			_termbaseManagementService.SelectedTermbaseChanged += OnSelectedTermbaseChanged;
			// Without this first call, Enabled would keep its default until the selection next
			// changes.
			UpdateEnabledState();
		}

		private void OnSelectedTermbaseChanged(object sender, EventArgs e)
		{
			UpdateEnabledState();
		}

		private void UpdateEnabledState()
		{
			var selectedTermbase = _termbaseManagementService.SelectedTermbase;
			// Enabled only for a selected termbase whose URI scheme is the file termbase's, compared
			// case-insensitively, and whose file exists on disk.
			Enabled = selectedTermbase is
			{
				// Uri is tested before Uri.Scheme, so a termbase with no URI makes the pattern
				// false instead of throwing.
				Uri: not null,
				Uri.Scheme: var scheme
			} && scheme.Equals(StringResources.TermbaseManager_Service_TtbScheme, StringComparison.OrdinalIgnoreCase) && File.Exists(selectedTermbase.FilePath);
		}

		public override void Execute()
		{
			try
			{
				var selectedTermbase = _termbaseManagementService.SelectedTermbase;
				if (selectedTermbase == null)
				{
					_messageService.ShowInformation(StringResources.TermbaseManager_ImportAction_SelectTermbaseFirst);
					return;
				}

				// The same scheme resource as the enabled check.
				if (selectedTermbase.Uri == null || !selectedTermbase.Uri.Scheme.Equals(StringResources.TermbaseManager_Service_TtbScheme, StringComparison.OrdinalIgnoreCase))
				{
					_messageService.ShowWarning(StringResources.TermbaseManager_ImportAction_OnlyFileBasedSupported);
					return;
				}

				if (!File.Exists(selectedTermbase.FilePath))
				{
					// The missing path is inserted into the message with invariant culture
					// formatting.
					_messageService.ShowError(string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseManager_ImportAction_FileNotFound, selectedTermbase.FilePath));
					return;
				}

				// The wizard receives only the termbase file path. The launcher's bool result is
				// not used here.
				var wizardData = new Garletor.TranslationStudio.TermbaseManager.ImportWizard.Data.ImportTermsWizardData
				{
					TermbaseFilePath = selectedTermbase.FilePath
				};
				_importDialogLauncher.ShowImportTermsWizard(wizardData);
			}
			catch (Exception ex)
			{
				// This catches failures from the checks and from the wizard launch alike, and
				// shows only the exception message.
				_messageService.ShowError(string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseManager_ImportAction_ErrorOccurred, ex.Message));
			}
		}
	}
}
