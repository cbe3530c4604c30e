/*
 * Command bound to Shift+Alt+E that opens the export wizard for the termbase currently selected in
 * the termbase management service. Its enabled state is computed in the constructor and again
 * whenever the service raises SelectedTermbaseChanged. It needs a selected termbase whose URI
 * scheme matches the file-based scheme resource, ignoring case, and whose file exists. Execute
 * repeats those checks with a message for each failure, because the file can vanish after the last
 * selection change. It then seeds ExportTermsWizardData with the termbase path, name and a
 * suggested output path and hands it to the dialog launcher.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.TranslationStudio.TermbaseManager.Api;
using Garletor.TranslationStudio.TermbaseManager.ExportWizard;
using Garletor.TranslationStudio.TermbaseManager.ExportWizard.Data;
using IFile = Garletor.Platform.Interfaces.SystemIO.IFile;

namespace Garletor.TranslationStudio.TermbaseManager.Actions
{
    [Shortcut(Keys.Shift | Keys.Alt | Keys.E)]
    internal class ExportTermsAction : AbstractAction
    {
        /// <summary>
        /// Appended to the termbase file name without extension to form the suggested output path,
        /// e.g. C:\tb\Med.db gives C:\tb\Med_export.xml.
        /// </summary>
        private const string ExportSuffix = "_export.xml";

        private readonly ITermbaseManagementService _termbaseManagementService;
        private readonly IMessageService _messageService;
        private readonly IExportTermsDialogLauncher _exportDialogLauncher;
        private readonly IFile _file;

        public ExportTermsAction(
            ITermbaseManagementService termbaseManagementService,
            IMessageService messageService,
            IExportTermsDialogLauncher exportDialogLauncher,
            IFile file)
        {
            _termbaseManagementService = termbaseManagementService;
            _messageService = messageService;
            _exportDialogLauncher = exportDialogLauncher;
            _file = file;

            // Subscribing before the first UpdateEnabledState call means the state reflects the
            // current selection at once and after every later change.
            _termbaseManagementService.SelectedTermbaseChanged += OnSelectedTermbaseChanged;
            UpdateEnabledState();
        }

        private void OnSelectedTermbaseChanged(object sender, EventArgs e)
        {
            UpdateEnabledState();
        }

        private void UpdateEnabledState()
        {
            var selectedTermbase = _termbaseManagementService.SelectedTermbase;
            // The conditions short-circuit in order, so later ones never dereference a null
            // termbase or URI.
            Enabled = selectedTermbase != null
                && selectedTermbase.Uri != null
                && selectedTermbase.Uri.Scheme.Equals(StringResources.TermbaseManager_Service_TtbScheme, StringComparison.OrdinalIgnoreCase)
                && _file.Exists(selectedTermbase.FilePath);
        }

        public override void Execute()
        {
            try
            {
                var selectedTermbase = _termbaseManagementService.SelectedTermbase;

                if (selectedTermbase == null)
                {
                    _messageService.ShowInformation(StringResources.TermbaseManager_ExportAction_SelectTermbaseFirst);
                    return;
                }

                // The same scheme resource as the enabled state.
                if (selectedTermbase.Uri == null || !selectedTermbase.Uri.Scheme.Equals(StringResources.TermbaseManager_Service_TtbScheme, StringComparison.OrdinalIgnoreCase))
                {
                    _messageService.ShowWarning(StringResources.TermbaseManager_ExportAction_OnlyFileBasedSupported);
                    return;
                }

                // Handle invalid termbase paths
                if (!_file.Exists(selectedTermbase.FilePath))
                {
                    _messageService.ShowError(string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseManager_ExportAction_FileNotFound, selectedTermbase.FilePath));
                    return;
                }

                var termbaseParentDirectory = System.IO.Path.GetDirectoryName(selectedTermbase.FilePath);
                var termbaseFileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(selectedTermbase.FilePath);
                // Combining with the termbase's own folder keeps the suggested output next to the
                // termbase.
                var outputFilePath = System.IO.Path.Combine(termbaseParentDirectory, termbaseFileNameWithoutExtension + ExportSuffix);

                var wizardData = new ExportTermsWizardData()
                {
                    TermbaseFilePath = selectedTermbase.FilePath,
                    TermbaseName = selectedTermbase.Name,
                    OutputFilePath = outputFilePath
                };

                _exportDialogLauncher.ShowExportTermsWizard(wizardData);
            }
            catch (Exception ex)
            {
                // Any exception from the path helpers or the launcher is shown as an error message
                // with its Message text instead of escaping the command.
                _messageService.ShowError(string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseManager_ExportAction_ErrorOccurred, ex.Message));
            }
        }
    }
}
