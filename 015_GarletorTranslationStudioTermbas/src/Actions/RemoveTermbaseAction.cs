/*
 * Removes the selected termbase through the management service, bound to the Delete key. Enabled
 * follows whether anything is selected; it is recomputed on every selection change and once in the
 * constructor.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.TermbaseManager.Api;

namespace Garletor.TranslationStudio.TermbaseManager.Actions
{
	[Shortcut(Keys.Delete)]
	internal class RemoveTermbaseAction : AbstractAction
	{
		private readonly ITermbaseManagementService _termbaseManagementService;

		/// <summary>
		/// Initializes a new instance of the <see cref="RemoveTermbaseAction"/> class.
		/// </summary>
		/// <param name="termbaseManagementService">The termbase management service.</param>
		public RemoveTermbaseAction(ITermbaseManagementService termbaseManagementService)
		{
			_termbaseManagementService = termbaseManagementService;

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
			// Only presence is checked here; whether the termbase may actually be removed is left
			// to RemoveTermbase.
			Enabled = selectedTermbase != null;
		}

		public override void Execute()
		{
			var selectedTermbase = _termbaseManagementService.SelectedTermbase;
			// Execute reads the selection again, so a null selection at run time does nothing.
			if (selectedTermbase != null)
			{
				// The bool saying whether removal succeeded is ignored, and no message is shown
				// either way.
				_termbaseManagementService.RemoveTermbase(selectedTermbase);
			}
		}
	}
}
