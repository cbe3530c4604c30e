// Stand-in for the studio platform's application: the context of the launcher's message loop, whose main form is the
// product's studio window form; it shows that form when run and closes it when closed; its dialogs belong to the
// studio window.
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform
{
    public class StudioApplication : ApplicationContext, IStudio
    {
        private readonly IStudioWindowForm _windowForm;
        private readonly IStudioWindow _studioWindow;

        public StudioApplication(IStudioWindowForm windowForm, IStudioWindow studioWindow)
        {
            _windowForm = windowForm;
            _studioWindow = studioWindow;
        }

        /// <summary>The owner of the studio's dialogs: the studio window.</summary>
        public IWin32Window DefaultOwnerWindow => _studioWindow.DefaultOwnerWindow;

        public void Run(ISplashScreen splashScreen, IPluginLoaderService pluginLoaderService, ICommandLineParsingService commandLineParsingService,
            IEnumerable<IStudioStartupAction> startupActions, ILicensingService licensingService, IInternalUIFactory internalUIFactory)
        {
            MainForm = (Form)_windowForm;
            MainForm.Show();
        }

        public void Close() => MainForm?.Close();
    }
}
