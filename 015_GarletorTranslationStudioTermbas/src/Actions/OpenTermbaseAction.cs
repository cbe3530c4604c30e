/*
 * Lets the user pick one or more termbase files in an open-file dialog bound to Shift+Alt+O, then
 * opens each chosen file through the termbase management service. The dialog uses the same filter
 * resource as the Drarovex migration wizard.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.TermbaseManager.Api;

namespace Garletor.TranslationStudio.TermbaseManager.Actions
{
	[ExcludeFromCodeCoverage]
	[Shortcut(Keys.O | Keys.Shift | Keys.Alt)]
	internal class OpenTermbaseAction : AbstractAction
	{
		private readonly ITermbaseManagementService _termbaseManagementService;
		private readonly IStudioWindow _studioWindow;

		/// <summary>
		/// Initializes a new instance of the <see cref="OpenTermbaseAction"/> class.
		/// </summary>
		/// <param name="termbaseManagementService">The termbase management service.</param>
		/// <param name="studioWindow">The GARLETOR MideLix window (service).</param>
		public OpenTermbaseAction(ITermbaseManagementService termbaseManagementService, IStudioWindow studioWindow)
		{
			_termbaseManagementService = termbaseManagementService;
			_studioWindow = studioWindow;
		}

		public override void Execute()
		{
			var openDialog = new OpenFileDialog
			{
				Title = StringResources.OpenTermbaseDialog_Title,
				Filter = StringResources.DrarovexTermbaseFilter,
				Multiselect = true
			};
			// Parenting the dialog to the main window keeps it modal over the application. Cancel
			// opens nothing.
			if (openDialog.ShowDialog(_studioWindow.NativeWindow) == DialogResult.OK)
			{
				// Files are opened in the order returned by the dialog and the returned objects
				// are discarded. An exception from one call ends the loop, leaving later files
				// unopened.
				foreach (string fileName in openDialog.FileNames)
				{
					_termbaseManagementService.OpenFileBasedTermbase(fileName);
				}
			}
		}
	}
}
