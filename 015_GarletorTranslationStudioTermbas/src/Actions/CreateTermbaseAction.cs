/*
 * Command bound to Shift+Alt+C that asks the injected termbase management service to create a
 * file-based termbase; the action keeps no state of its own beyond that service.
 */
using Garletor.Desktop.Platform.CommandBars;
using System.Windows.Forms;
using Garletor.TranslationStudio.TermbaseManager.Api;

namespace Garletor.TranslationStudio.TermbaseManager.Actions
{
    [Shortcut(Keys.Shift | Keys.Alt | Keys.C)]
    class CreateTermbaseAction : AbstractAction
    {
        private readonly ITermbaseManagementService _termbaseManagementService;

        public CreateTermbaseAction(ITermbaseManagementService termbaseManagementService)
        {
            _termbaseManagementService = termbaseManagementService;
        }

        public override void Execute()
        {
            _termbaseManagementService.CreateFileBasedTermbase();
        }
    }
}
